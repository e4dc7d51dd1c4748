/*
 * Fills the score ranking tab from server replies to chart request 5. The global chart arrives a
 * page at a time and is shown only if it is still the page being viewed. The friend chart arrives
 * whole, is sorted locally and cut into pages of 50. A third reply sets the player's own rank and
 * page, and all reply handlers are hooked to UserManager events from enable to disable.
 */
using UnityEngine;
using com.syvanex.chart;
using System;

public class ScoreRankingPanel : BaseRankingPanel
{
    public UILabel userName;
    public UILabel userRank;
    public UILabel times;
    public UILabel score;

    protected override string getShareStr(int rank)
    {
        return TextPool.Get(208, TextPool.GetConcept(29), rank);
    }

    protected override void RequestRank()
    {
        requesting = true;
        // In friend mode -1 is sent instead of a page number, since the friend reply is paged
        // locally.
        GsServer.Instance.Send(new CsGetChart(5, !isFriendOnly ? curPage : -1));
    }

    public void OnFriendRolePointChart(ScFriendRolePointChart core)
    {
        requesting = false;
        // requesting is cleared even for ignored replies, so a late friend reply after switching
        // back to global mode is simply dropped.
        if (!isFriendOnly) return;

        // 初始化数据
        Ranking[] rankings = new Ranking[core.data.Count];
        int index = 0;
        foreach (RolePointInfo info in core.data)
        {
            rankings[index++] = new Ranking()
            {
                rank = info.position,
                name = info.name,
                score = info.rankpoint.ToString(),
                roleid = info.roleid
            };
        }

        // 数据排序
        Array.Sort(rankings);

        // Ceiling division into pages of 50: 120 friends gives (120 + 49) / 50 = 3 pages, and no
        // friends gives 0.
        totalPage = (rankings.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(rankings, totalPage);
    }

    public void OnRolePointChart(ScRolePointChart core)
    {
        requesting = false;
        // Drops replies for a page the user has already left, or replies that arrive after
        // switching to friend mode.
        if (curPage != core.pageindex || isFriendOnly)
            return;

        Ranking[] rankings = new Ranking[core.data.Count];
        int index = 0;
        int myId = UserManager.GetUserId();
        foreach (RolePointInfo info in core.data)
        {
            rankings[index++] = new Ranking()
            {
                rank = info.position,
                name = info.name,
                score = info.rankpoint.ToString(),
                roleid = info.roleid,
                isMe = info.roleid == myId
            };
        }

        FillData(rankings, core.pages);
    }

    public void OnMyRolePoint(ScMyRolePoint core)
    {
        requesting = false;
        myRank = core.position;
        // A position of zero or less means unranked and shows a dash.
        userRank.text = TextPool.Get(177, myRank <= 0 ? "-" : core.position.ToString());
        myPage = core.pageindex;
    }

    public void OnEnable()
    {
        UserManager.MyRolePoint += OnMyRolePoint;
        UserManager.RolePointChart += OnRolePointChart;
        UserManager.FriendRolePointChart += OnFriendRolePointChart;
    }

    override public void OnDisable()
    {
        base.OnDisable();

        UserManager.MyRolePoint -= OnMyRolePoint;
        UserManager.RolePointChart -= OnRolePointChart;
        UserManager.FriendRolePointChart -= OnFriendRolePointChart;
    }

	public override void OnShow ()
	{
		base.OnShow ();
		
		if (userName != null)
		    userName.text = UserManager.userInfo.pro.name;
		if (userRank != null)
		    userRank.text = TextPool.Get(177, "-");
        if (times != null)
            times.text = TextPool.Get(428, UserManager.fightStat.ranknum);
        if (score != null)
            score.text = TextPool.Get(429, UserManager.fightStat.rankpoint);
	}
}
