/*
 * Fills the team race ranking tab from replies to chart request 6, with rows scored by weekly
 * points. The global chart arrives page by page and is kept only for the page still shown. The
 * friend chart arrives whole, is sorted locally and split into pages of 50. The player's own reply
 * sets rank, page and score, and unlike the other tabs its labels and help button are used without
 * null checks, so they must be assigned.
 */
using UnityEngine;
using com.syvanex.chart;
using System;

public class TeamRankPanel : BaseRankingPanel
{
    public UIButton help;
    public UIButton champion;
    public UILabel userName;
    public UILabel rank;
    public UILabel wins;
    public UILabel score;

    protected override string getShareStr(int rank)
    {
        return TextPool.Get(208, TextPool.GetConcept(76, rank));
    }

    protected override void RequestRank()
    {
        requesting = true;
        // Friend mode sends -1 for the page; paging for friends is worked out locally when the
        // reply arrives.
        GsServer.Instance.Send(new CsGetChart(6, !isFriendOnly ? curPage : -1));
    }

    public void OnFriendRoleRaceChart(ScFriendRoleRaceChart core)
    {
        requesting = false;
        if (!isFriendOnly) return;

        // 初始化数据
        Ranking[] rankings = new Ranking[core.data.Count];
        int index = 0;
        foreach (RoleRaceInfo info in core.data)
        {
            rankings[index++] = new Ranking()
            {
                rank = info.position,
                name = info.name,
                score = info.weekpoint.ToString(),
                roleid = info.roleid
            };
        }

        // 数据排序
        Array.Sort(rankings);

        // Pages of 50 rounded up: 51 friends gives (51 + 49) / 50 = 2.
        totalPage = (rankings.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(rankings, totalPage);
    }

    public void OnRoleRaceChart(ScRoleRaceChart core)
    {
        requesting = false;
        // A reply for a page other than curPage is stale and is dropped.
        if (curPage != core.pageindex || isFriendOnly)
            return;

        Ranking[] rankings = new Ranking[core.data.Count];
        int index = 0;
        int myId = UserManager.GetUserId();
        foreach (RoleRaceInfo info in core.data)
        {
            rankings[index++] = new Ranking()
            {
                rank = info.position,
                name = info.name,
                score = info.weekpoint.ToString(),
                roleid = info.roleid,
                isMe = info.roleid == myId
            };
        }

        FillData(rankings, core.pages);
    }

    public void OnMyRoleRace(ScMyRoleRace core)
    {
        requesting = false;
        myRank = core.position;
        myPage = core.pageindex;
        rank.text = TextPool.Get(177, myRank > 0 ? core.position.ToString() : "-");
        // Overwrites the match-point text set in OnShow with the server's rankpoint, formatted
        // independently of culture.
        score.text = core.rankpoint.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public void OnEnable()
    {
        UserManager.MyRoleRace += OnMyRoleRace;
        UserManager.RoleRaceChart += OnRoleRaceChart;
        UserManager.FriendRoleRaceChart += OnFriendRoleRaceChart;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        UserManager.MyRoleRace -= OnMyRoleRace;
        UserManager.RoleRaceChart -= OnRoleRaceChart;
        UserManager.FriendRoleRaceChart -= OnFriendRoleRaceChart;
    }

    public override void Awake()
    {
        base.Awake();

        // Awake runs once per object, so the help handler is added once rather than on every
        // enable.
        UIEventListener.Get(help.gameObject).onClick += OnHelp;
        champion.gameObject.SetActive(false);
    }

    void OnHelp(GameObject sender)
    {
        HelpDialog.Help(HelpDialog.Type.Friendship);
    }

    public override void OnShow()
    {
        base.OnShow();
        
        userName.text = UserManager.userInfo.pro.name;
        rank.text = TextPool.Get(177, "-");
        score.text = TextPool.Get(575, FightManager.MatchPoint);
        wins.text = TextPool.Get(566, FightManager.Wins);
    }
}
