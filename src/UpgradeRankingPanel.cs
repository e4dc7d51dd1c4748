/*
 * Fills the upgrade ranking tab from replies to chart request 4, with rows scored by times. Global
 * pages are shown only while they match curPage. The friend list arrives whole, is sorted locally
 * and cut into pages of 50. The player's own reply sets the rank label and myPage, and every
 * summary label is optional, each guarded by a null check in OnShow.
 */
using UnityEngine;
using com.syvanex.chart;
using System;

public class UpgradeRankingPanel : BaseRankingPanel
{
    public UILabel userName;
    public UILabel userRank;
    public UILabel weapons;
    public UILabel enhances;

    protected override string getShareStr(int rank)
    {
        return TextPool.Get(208, rank, TextPool.GetConcept(28));
    }

    protected override void RequestRank()
    {
        requesting = true;
        // Friend mode sends -1 in place of a page number; the friend reply is paged locally.
        GsServer.Instance.Send(new CsGetChart(4, !isFriendOnly ? curPage : -1));
    }

    public void OnFriendRoleResearchChart(ScFriendRoleResearchChart core)
    {
        requesting = false;
        // A friend reply arriving after leaving friend mode is ignored, though requesting is still
        // cleared.
        if (!isFriendOnly) return;

        // 初始化数据
        Ranking[] rankings = new Ranking[core.data.Count];
        int index = 0;
        foreach (RoleResearchInfo info in core.data)
        {
            rankings[index++] = new Ranking()
            {
                rank = info.position,
                name = info.name,
                score = info.times.ToString(),
                roleid = info.roleid
            };
        }

        // 数据排序
        Array.Sort(rankings);

        // Rounded-up page count: 50 friends gives 99 / 50 = 1 page, and 51 gives 2.
        totalPage = (rankings.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(rankings, totalPage);
    }

    public void OnRoleResearchChart(ScRoleResearchChart core)
    {
        requesting = false;
        // Stale or mode-mismatched pages are discarded so a slow reply cannot overwrite the page
        // being viewed.
        if (curPage != core.pageindex || isFriendOnly)
            return;

        Ranking[] rankings = new Ranking[core.data.Count];
        int index = 0;
        int myId = UserManager.GetUserId();
        foreach(RoleResearchInfo info in core.data) {
            rankings[index++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = info.times.ToString(),
                roleid = info.roleid,
                isMe = info.roleid == myId
            };
        }

        FillData(rankings, core.pages);
    }

    public void OnMyRoleResearch(ScMyRoleResearch core)
    {
        requesting = false;
        myRank = core.position;
        // Zero or negative positions mean unranked and show a dash.
        userRank.text = TextPool.Get(177, myRank <= 0 ? "-" : core.position.ToString());
        myPage = core.pageindex;
    }

    public void OnEnable()
    {
        UserManager.MyRoleResearch += OnMyRoleResearch;
        UserManager.RoleResearchChart += OnRoleResearchChart;
        UserManager.FriendRoleResearchChart += OnFriendRoleResearchChart;
    }

    override public void OnDisable()
    {
        base.OnDisable();

        UserManager.MyRoleResearch -= OnMyRoleResearch;
        UserManager.RoleResearchChart -= OnRoleResearchChart;
        UserManager.FriendRoleResearchChart -= OnFriendRoleResearchChart;
    }

	public override void OnShow ()
	{
		base.OnShow ();
		
		if (userName != null)
            userName.text = UserManager.userInfo.pro.name;
		if (userRank != null)
            userRank.text = TextPool.Get(177,"-");
        if (weapons != null)
            weapons.text = TextPool.Get(430, DepotManager.GunCount);
        if (enhances != null)
            enhances.text = TextPool.Get(431, DepotManager.GunEnhanceCount);
	}
}
