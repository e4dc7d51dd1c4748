using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.fight;

/// <summary>
/// The role's qualifying team: the players in it (the first one leads it), the kind of match it
/// queues for, and the requests its members send.
/// </summary>
public static class RankManager
{
    public static readonly List<RankPlayerInfo> rankplayers = new List<RankPlayerInfo>();

    /// <summary>
    /// The kind of match (eRankType) the team queues for.
    /// </summary>
    public static int RankType { get; private set; }

    public static event Action<ScRankInfo> onRankInfo;

    /// <summary>
    /// The team's members changed.
    /// </summary>
    public static event Action onSynRankTeamInfo;

    /// <summary>
    /// A player invites the role to his team.
    /// </summary>
    public static event Action<BattleInvitationItemData> onRankInvite;

    /// <summary>
    /// Text shown when an invited player declines.
    /// </summary>
    const int TextInviteDeclined = 5073;

    /// <summary>
    /// Text told when a match is asked while the match season has not started (5074 +
    /// ScSuperRankRes result).
    /// </summary>
    const int TextSuperRank = 5074;

    /// <summary>
    /// The role may invite others: it leads the team or the leader allowed it.
    /// </summary>
    public static bool CanInvited
    {
        get { return isOwner() || canInvited(UserManager.GetUserId()); }
    }

    public static bool IsOwner(int roleid)
    {
        return rankplayers.Count > 0 && rankplayers[0].roleid == roleid;
    }

    public static bool isOwner()
    {
        return IsOwner(UserManager.GetUserId());
    }

    public static bool canInvited(int roleid)
    {
        RankPlayerInfo player = GetPlayerInfo(roleid);
        return player != null && player.inviteble != 0;
    }

    /// <summary>
    /// The role is in a qualifying team, so the fight it starts is a qualifying match.
    /// </summary>
    public static bool isRanking()
    {
        return rankplayers.Count > 0;
    }

    public static bool contains(int roleid)
    {
        return GetPlayerInfo(roleid) != null;
    }

    public static RankPlayerInfo GetPlayerInfo(int roleid)
    {
        return rankplayers.Find(p => p.roleid == roleid);
    }

    /// <summary>
    /// Starts a team for a kind of match and asks for the match queue's state.
    /// </summary>
    public static void Create(int rankType)
    {
        RankType = rankType;
        rankplayers.Clear();
        GsServer.Instance.Send(new CsRankInfo());
    }

    public static void Ready()
    {
        GsServer.Instance.Send(new CsRankReady(CsRankReady.READY, RankType));
    }

    /// <summary>
    /// Leaves the team.
    /// </summary>
    public static void Clear()
    {
        GsServer.Instance.Send(new CsRankQuit());
        rankplayers.Clear();
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
    }

    public static void RankInvite(int roleid)
    {
        GsServer.Instance.Send(new CsRankInvite(roleid, RankType));
    }

    /// <summary>
    /// Answers a player's invitation to his team.
    /// </summary>
    public static void RankInviteResp(bool accept, int inviterid)
    {
        GsServer.Instance.Send(new CsRankInviteResp(accept ? CsRankInviteResp.ACCEPT : CsRankInviteResp.REJECT, inviterid));
    }

    public static void Kickout(int roleid)
    {
        GsServer.Instance.Send(new RankKickout(roleid));
    }

    public static void EnableRankInvite(int roleid, int enabled)
    {
        GsServer.Instance.Send(new RankEnableInvite(roleid, enabled));
    }

    public static void Response(ScRankInfo info)
    {
        if (onRankInfo != null) onRankInfo(info);
    }

    /// <summary>
    /// The team the role is in; one who joined another's team sees it in the qualifying window.
    /// </summary>
    public static void Response(ScRankTeamInfo team)
    {
        RankType = team.ranktype;
        rankplayers.Clear();
        rankplayers.AddRange(team.players);
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
        if (!isOwner() && !(WindowMgr.current is QualifyingWindow))
            WindowMgr.LoadWindow("QualifyingWindow");
    }

    public static void Response(ScRankAddPlayer add)
    {
        rankplayers.RemoveAll(p => p.roleid == add.playerinfo.roleid);
        rankplayers.Add(add.playerinfo);
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
    }

    public static void Response(ScRankQuit quit)
    {
        rankplayers.RemoveAll(p => p.roleid == quit.roleid);
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
    }

    public static void Response(ScRankDismiss dismiss)
    {
        rankplayers.Clear();
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
    }

    /// <summary>
    /// The leader changed who may invite.
    /// </summary>
    public static void Response(RankEnableInvite enable)
    {
        RankPlayerInfo player = GetPlayerInfo(enable.roleid);
        if (player != null)
            player.inviteble = enable.enabled;
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
    }

    /// <summary>
    /// A member was put out of the team.
    /// </summary>
    public static void Response(RankKickout kickout)
    {
        rankplayers.RemoveAll(p => p.roleid == kickout.kickoutid);
        if (onSynRankTeamInfo != null) onSynRankTeamInfo();
    }

    /// <summary>
    /// The invitation dialog asks whether to join the inviter's team.
    /// </summary>
    public static void Response(ScRankInvite invite)
    {
        BattleInvitationItemData data = new BattleInvitationItemData
        {
            roleid = invite.inviterid,
            gamemode = GameMode.QUALIFYING,
            qualifying = invite.ranktype,
            playerName = invite.inviterinfo.name
        };
        DialogMgr.Load("GameInvitation");
        if (onRankInvite != null) onRankInvite(data);
    }

    public static void Response(ScRankInviteResp resp)
    {
        if (resp.retcode != CsRankInviteResp.ACCEPT)
            Callboard.Show(TextInviteDeclined);
    }

    /// <summary>
    /// The team queues for a match (the match dialog counts the wait) or left the queue.
    /// </summary>
    public static void Response(ScRankReady ready)
    {
        if (ready.ready == CsRankReady.READY)
            RankMatchDialog.Match(ready.ranktype);
        else
            DialogMgr.Hide("RankMatch");
    }

    public static void Response(ScSuperRankRes res)
    {
        Callboard.Show(TextSuperRank + res.result);
    }
}
