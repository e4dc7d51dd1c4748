using System;
using System.Collections.Generic;
using com.syvanex.society;
using com.syvanex.user;

/// <summary>
/// The role's clan ("society"): whether it has one and its info, the requests of players asking to
/// join it, its members page by page and those online, the clan list to join one from, and the
/// requests its captain sends.
/// </summary>
public static class SocietyManager
{
    /// <summary>
    /// Texts told for a join asked or refused (5200 + ScJoinRet error), a request of the role
    /// refused by a clan, the role accepted in a clan, a member put out, a refusal failing, a clan
    /// not created (5220 + ScCreateRet error) and the capacity not enlarged (5230 + its error).
    /// </summary>
    const int TextJoin = 5200;
    const int TextJoinRefused = 5210;
    const int TextJoined = 5211;
    const int TextKickedOut = 5212;
    const int TextKickoutFailed = 5213;
    const int TextRefuseFailed = 5214;
    const int TextCreateFailed = 5220;
    const int TextEnlargeFailed = 5230;

    /// <summary>
    /// Players asking to join the role's clan, by role id.
    /// </summary>
    static readonly Dictionary<int, Property> joinRequests = new Dictionary<int, Property>();

    /// <summary>
    /// The role's clan; null without one.
    /// </summary>
    public static ScSocietyInfo SocietyInfo;

    /// <summary>
    /// The role's standing in its clan, which colors its name.
    /// </summary>
    public static int ClanRank;

    /// <summary>
    /// The page of the clan list shown, and the clan name searched (null when browsing).
    /// </summary>
    public static ScSocietyList SocietyPage;
    public static string SearchClanName;

    /// <summary>
    /// The page of members shown: its index, the page count and the rank type it is sorted by.
    /// </summary>
    public static LinkedList<SocietyRoleInfo> MemberPage = new LinkedList<SocietyRoleInfo>();
    public static int MemberPageIndex;
    public static int MemberPageTotal;
    public static int MemberRankType;

    /// <summary>
    /// The members online for the clan chat, by role id.
    /// </summary>
    public static readonly Dictionary<int, OnlineChatRoleInfo> OnlineRoles = new Dictionary<int, OnlineChatRoleInfo>();

    public static event Action onRequestChanged;
    public static event Action onPageChanged;
    public static event Action MemberPageChanged;

    /// <summary>
    /// The clan itself changed (created, icon, notice, captain, capacity), a duty was given or
    /// taken, or a member left.
    /// </summary>
    public static event Action onSocietyChanged;
    public static event Action DutyChanged;
    public static event Action onKickout;

    public static bool HasRequest
    {
        get { return joinRequests.Count > 0; }
    }

    /// <summary>
    /// The role belongs to a clan (its profile names a team).
    /// </summary>
    public static bool HasJoin()
    {
        return UserManager.userInfo != null && UserManager.userInfo.pro != null && UserManager.userInfo.pro.teamid > 0;
    }

    /// <summary>
    /// The players asking to join, as the lists show them.
    /// </summary>
    public static List<FriendStatus> GetRequests()
    {
        List<FriendStatus> list = new List<FriendStatus>();
        foreach (KeyValuePair<int, Property> pair in joinRequests)
            list.Add(new FriendStatus { roleid = pair.Key, property = pair.Value });
        return list;
    }

    public static void RequestJoinList()
    {
        GsServer.Instance.Send(new CsJoinList());
    }

    public static void AlowJoin(int roleid)
    {
        GsServer.Instance.Send(new CsAlowJoin(roleid));
        RemoveRequest(roleid);
    }

    public static void Refuse(int roleid)
    {
        GsServer.Instance.Send(new CsRefuseJoin(roleid));
        RemoveRequest(roleid);
    }

    static void RemoveRequest(int roleid)
    {
        if (joinRequests.Remove(roleid) && onRequestChanged != null)
            onRequestChanged();
    }

    /// <summary>
    /// Creates a clan, paid in game gold (moneytype 0) or gems (1).
    /// </summary>
    public static void Create(string name, int icon, int flag, int moneytype)
    {
        GsServer.Instance.Send(new CsCreate(name, icon, flag, moneytype));
    }

    public static void ChangeIcon(int icon, int flag, int moneytype)
    {
        GsServer.Instance.Send(new CsChangeIcon(icon, flag, moneytype));
    }

    public static void ChangeNotice(string notice)
    {
        GsServer.Instance.Send(new com.syvanex.society.ChangeNotice(notice));
    }

    /// <summary>
    /// Gives a member a duty (ScSocietyInfo.ADMIN_*); the captain's duty hands the clan over.
    /// </summary>
    public static void SignDuty(int roleid, int duty)
    {
        GsServer.Instance.Send(new CsAdminAsign(roleid, duty));
    }

    public static void Kickout(int roleid, string name)
    {
        GsServer.Instance.Send(new com.syvanex.society.CsKickout(roleid));
    }

    public static void Join(int societyid)
    {
        GsServer.Instance.Send(new CsJoin(societyid));
    }

    /// <summary>
    /// Leaves the role's clan.
    /// </summary>
    public static void Quit()
    {
        GsServer.Instance.Send(new com.syvanex.society.CsQuit());
    }

    /// <summary>
    /// Asks a page of the clan list.
    /// </summary>
    public static void SocietyList(int page)
    {
        SearchClanName = null;
        GsServer.Instance.Send(new CsSocietyList(page, string.Empty));
    }

    /// <summary>
    /// Asks the page of the clan list holding the clan of that name.
    /// </summary>
    public static void GetSocietyPage(string name)
    {
        SearchClanName = name;
        GsServer.Instance.Send(new CsSocietyList(0, name));
    }

    public static void RequestPageMember(int page, int ranktype)
    {
        GsServer.Instance.Send(new CsMemberList(page, ranktype));
    }

    public static void Response(ScJoinList list)
    {
        joinRequests.Clear();
        foreach (KeyValuePair<int, Property> pair in list.requests)
            joinRequests[pair.Key] = pair.Value;
        if (onRequestChanged != null) onRequestChanged();
    }

    /// <summary>
    /// A player asks to join: the request dialog asks the role to take him in.
    /// </summary>
    public static void Response(ScNewMemberRequest request)
    {
        joinRequests[request.id] = request.prop;
        if (onRequestChanged != null) onRequestChanged();
        NewMemberGuildDialog dialog = DialogMgr.Get("NewMemberGuild") as NewMemberGuildDialog;
        if (dialog == null)
            return;
        dialog.SetData(new KeyValuePair<int, Property>(request.id, request.prop));
        DialogMgr.queueDialog(dialog);
    }

    public static void Response(ScRefuseJoinRet ret)
    {
        if (ret.retcode != 0)
            Callboard.Show(TextRefuseFailed);
    }

    /// <summary>
    /// A join request of the role was sent, or refused at once.
    /// </summary>
    public static void Response(ScJoinRet ret)
    {
        Callboard.Show(TextJoin + ret.retcode);
    }

    /// <summary>
    /// A clan refused the role.
    /// </summary>
    public static void Response(ScRefuseJoin refuse)
    {
        Callboard.Show(TextJoinRefused, refuse.societyname);
    }

    /// <summary>
    /// A clan took the role in; its info follows.
    /// </summary>
    public static void Response(ScJoinedBySociety joined)
    {
        Callboard.Show(TextJoined, joined.societyname);
    }

    /// <summary>
    /// The role's clan, after a login, a creation or being taken in.
    /// </summary>
    public static void Response(ScSocietyInfo info)
    {
        SocietyInfo = info;
        UserManager.userInfo.pro.teamid = info.id;
        SocietyChanged();
    }

    public static void Response(ScSelfSocietyInfo info)
    {
        ClanRank = info.rankinsociety;
    }

    /// <summary>
    /// The role's clan was created: the role is in it; its info follows.
    /// </summary>
    public static void Response(ScCreateRet ret)
    {
        if (ret.retcode != 0)
        {
            Callboard.Show(TextCreateFailed + ret.retcode);
            return;
        }
        UserManager.userInfo.pro.teamid = ret.id;
        SocietyChanged();
    }

    public static void Response(ScChangeIcon change)
    {
        if (SocietyInfo == null)
            return;
        SocietyInfo.icon = change.icon;
        SocietyInfo.flag = change.flag;
        SocietyChanged();
    }

    public static void Response(com.syvanex.society.ChangeNotice notice)
    {
        if (SocietyInfo == null)
            return;
        SocietyInfo.notice = notice.info;
        SocietyChanged();
    }

    public static void Response(ScEnlargeCapacity enlarge)
    {
        if (SocietyInfo == null)
            return;
        SocietyInfo.capacity = enlarge.capacity;
        SocietyChanged();
    }

    public static void Response(ScEnlargeCapacityFailed failed)
    {
        Callboard.Show(TextEnlargeFailed + failed.retcode);
    }

    public static void Response(ScOwnerChanged change)
    {
        if (SocietyInfo == null)
            return;
        SocietyInfo.owner = change.roleid;
        SocietyInfo.ownername = change.name;
        SocietyChanged();
    }

    /// <summary>
    /// A player joined the clan.
    /// </summary>
    public static void Response(ScNewMemberJoin join)
    {
        RemoveRequest(join.id);
        if (SocietyInfo == null)
            return;
        SocietyInfo.membercount++;
        SocietyChanged();
    }

    /// <summary>
    /// A member lost a duty, or was given one (membertype).
    /// </summary>
    public static void Response(ScRemoveAsign asign)
    {
        foreach (SocietyRoleInfo member in MemberPage)
        {
            if (member.roleid == asign.id)
                member.job = asign.membertype;
        }
        if (DutyChanged != null) DutyChanged();
    }

    public static void Response(ScKickoutRet ret)
    {
        if (ret.retcode != 0)
        {
            Callboard.Show(TextKickoutFailed);
            return;
        }
        MemberLeft(ret.id);
    }

    /// <summary>
    /// A member left the clan; when it is the role, it has no clan any more.
    /// </summary>
    public static void Response(ScQuit quit)
    {
        if (UserManager.isOwner(quit.id))
        {
            SocietyInfo = null;
            UserManager.userInfo.pro.teamid = 0;
            Callboard.Show(TextKickedOut, quit.name);
            SocietyChanged();
            return;
        }
        MemberLeft(quit.id);
    }

    static void MemberLeft(int roleid)
    {
        foreach (SocietyRoleInfo member in new List<SocietyRoleInfo>(MemberPage))
        {
            if (member.roleid == roleid)
                MemberPage.Remove(member);
        }
        OnlineRoles.Remove(roleid);
        if (SocietyInfo != null)
            SocietyInfo.membercount--;
        if (onKickout != null) onKickout();
    }

    static void SocietyChanged()
    {
        if (onSocietyChanged != null) onSocietyChanged();
    }

    public static void Response(ScSocietyList list)
    {
        SocietyPage = list;
        if (onPageChanged != null) onPageChanged();
    }

    public static void Response(ScMemberList list)
    {
        MemberPage = list.societylist;
        MemberPageIndex = list.pageindex;
        MemberPageTotal = list.totalpage;
        MemberRankType = list.ranktype;
        if (MemberPageChanged != null) MemberPageChanged();
    }

    public static void Response(ScOnlineChatRoleList list)
    {
        OnlineRoles.Clear();
        foreach (OnlineChatRoleInfo role in list.list)
            OnlineRoles[role.roleid] = role;
    }

    public static void Response(ScOnlineChatAdd add)
    {
        OnlineRoles[add.changedroleinfo.roleid] = add.changedroleinfo;
    }

    public static void Response(ScOnlineChatRoleListChange change)
    {
        OnlineRoles[change.changedroleinfo.roleid] = change.changedroleinfo;
    }

    public static void Response(ScOnlineChatRemove remove)
    {
        OnlineRoles.Remove(remove.role);
    }

    /// <summary>
    /// A member went offline: he leaves the clan chat.
    /// </summary>
    public static void Response(ScOnlineStateChange change)
    {
        if (change.online == 0)
            OnlineRoles.Remove(change.id);
    }
}
