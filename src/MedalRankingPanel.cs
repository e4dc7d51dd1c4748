/*
 * Drives a medal leaderboard panel built on BaseRankingPanel. RequestRank sends a chart request,
 * and the replies arrive through three UserManager events that are subscribed in OnEnable and
 * removed in OnDisable. Global pages and friend lists come through separate handlers; each turns
 * medal counts into Ranking rows and passes them to FillData. The player's own position and medal
 * total come from onScMyRoleMedal. The requesting flag is set before each send and cleared by
 * every reply handler, and OnShow also starts a coroutine that loads the player's rank icon and
 * shows it with the player's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using com.syvanex.chart;

public class MedalRankingPanel : BaseRankingPanel {

    public UILabel rank;
    public UILabel total;
    public UITexture icon;
    public UILabel userName;

    protected override string getShareStr(int rank)
    {
        return TextPool.Get(208, TextPool.Get(210), rank);
    }

    protected override void RequestRank()
    {
        requesting = true;
        // Friend-only mode passes -1 as the page argument instead of curPage.
        CsGetChart req = new CsGetChart(3, isFriendOnly? -1 : curPage);
        GsServer.Instance.Send(req);
    }

    public void onScFriendRoleMedalChart(ScFriendRoleMedalChart core)
    {
        requesting = false;

        // Friend data is dropped unless the panel is still in friend-only mode.
        if (!isFriendOnly)
            return;

        Ranking[] list = new Ranking[core.data.Count];
        int i = 0;
        foreach(var e in core.data)
        {
            StringBuilder builder = new StringBuilder();
            // Score text is the gold, silver and bronze counts joined by slashes, e.g. 5 gold, 2
            // silver and 0 bronze give "5/2/0".
            builder.Append(e.goldmedal).Append('/').Append(e.silvermedal).Append('/').Append(e.bronzemedal);
            list[i++] = new Ranking
            {
                rank = e.position,
                name = e.name,
                score = builder.ToString(),
                roleid = e.roleid
            };
        }

        Array.Sort(list);
        // Friend rows are sorted by rank and paged locally at 50 per page, starting at page 0: 120
        // rows give (120 + 49) / 50 = 3 pages.
        totalPage = (list.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(list, totalPage);
    }

    public void onScRoleMedalChart(ScRoleMedalChart core)
    {
        requesting = false;
        // A reply for a page other than the one currently shown is discarded, and so is any reply
        // that arrives in friend-only mode.
        if (this.curPage != core.pageindex || isFriendOnly)
            return;

        Ranking[] list = new Ranking[core.data.Count];
        int i = 0;
        int myRoleId = UserManager.GetUserId();

        foreach (var e in core.data)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(e.goldmedal).Append('/').Append(e.silvermedal).Append('/').Append(e.bronzemedal);

            list[i++] = new Ranking
            {
                name = e.name,
                rank = e.position,
                score = builder.ToString(),
                roleid = e.roleid,
                isMe = e.roleid == myRoleId
            };
        }

        FillData(list, core.pages);
    }

    public void onScMyRoleMedal(ScMyRoleMedal core)
    {
        requesting = false;

        myRank = core.position;
        // A position of zero or below is displayed as "-".
        rank.text = TextPool.Get(177, myRank > 0 ? core.position.ToString() : "-");
        MetalCount m = UserManager.GetMetalCount(UserManager.userInfo.pro.medals);
        // The total is computed from the locally held medals, not taken from the reply.
        total.text = TextPool.Get(180, m.gold + m.silver + m.tong);
        myPage = core.pageindex;
    }

    public void OnEnable()
    {
        UserManager.onScMyRoleMedal += onScMyRoleMedal;
        UserManager.onScRoleMedalChart += onScRoleMedalChart;
        UserManager.onScFriendRoleMedalChart += onScFriendRoleMedalChart;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        UserManager.onScMyRoleMedal -= onScMyRoleMedal;
        UserManager.onScRoleMedalChart -= onScRoleMedalChart;
        UserManager.onScFriendRoleMedalChart -= onScFriendRoleMedalChart;
    }

    public override void OnShow()
    {
        base.OnShow();
        StartCoroutine(ShowDetail());
    }

    IEnumerator ShowDetail()
    {
        int rankLevel = UserManager.userInfo.pro.rank;
        string path = CsRankMgr.instance.getRankIconPath(rankLevel);
        yield return WindowMgr.current.loader.Load(path, true);
        Texture2D t = AssetLoader.getResource<Texture2D>(path);

        if (icon != null)
        {
            icon.mainTexture = t;
        }

        if (userName != null)
        {
            userName.text = UserManager.userInfo.pro.name;
        }
    }
}
