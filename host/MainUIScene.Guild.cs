using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The clan screens of the "MainUI" scene: the clan window's detail and member panels, the dialogs
/// of founding or joining a clan, of the requests to join and of giving a duty, the notice's input,
/// and the rows their lists clone.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// Dialog and modal keys and classes: the dialogs the clan window opens, and the request
    /// dialog SocietyManager queues when a player asks to join.
    /// </summary>
    static readonly string[,] guildDialogs =
    {
        { "GuildAsk", "GuildAsk" },
        { "GuildCreator", "GuildCreator" },
        { "JoinGuild", "JoinGuildDialog" },
        { "GuildInvitation", "GuildInvitation" },
        { "NewMemberGuild", "NewMemberGuildDialog" },
    };

    static readonly string[,] guildModals = { { "RichText", "RichTextModal" } };

    /// <summary>
    /// A clan of the clan list: its name, so "click NAME" chooses it, its captain and members.
    /// </summary>
    const string GuildItemPrefab = @"
GuildListItem: BoxCollider, GuildListItem(clanName=@clanName, captain=@captain, members=@members)
  clanName: UILabel
  captain: UILabel
  members: UILabel
";

    /// <summary>
    /// A member of the clan: his name, so "click NAME" chooses him, and his duty.
    /// </summary>
    const string MemberItemPrefab = @"
ClanMemberListItem: BoxCollider, ClanMemberListItem(playerName=@playerName, job=@job)
  playerName: UILabel
  job: UILabel
";

    /// <summary>
    /// The duties JobAppointDlg gives, in the order of ScSocietyInfo.ADMIN_ASSISTANT on.
    /// </summary>
    static readonly string[] jobs = { "Assistant", "Secretary", "Commander", "Monitor", "Diplomat" };

    static void BuildGuild(GameObject dialogRoot, GameObject modalRoot)
    {
        Screens(dialogRoot, guildDialogs);
        Screens(modalRoot, guildModals);
    }

    static void FurnishGuild(Component screen)
    {
        switch (screen)
        {
            case ClanWindow clan:
                FurnishClan(clan);
                break;
            case GuildAsk ask:
                Buttons(ask, "Create", "Join", "Close");
                break;
            case GuildCreator creator:
                // the prices it finds by path, the name's input and its two ways of paying
                Label(Child(creator.gameObject, "Gold", true), "Label", null);
                Label(Child(creator.gameObject, "Gem", true), "Label", null);
                creator.guildName = Input(creator.gameObject, "guildName");
                creator.guildName.defaultText = "Enter the clan's name";
                Buttons(creator, "Create", "GemCreate", "Close");
                break;
            case JoinGuildDialog join:
                Items(List(join.gameObject, "list", typeof(GuildListMgr)), GuildItemPrefab);
                join.clanName = Input(join.gameObject, "clanName");
                Buttons(join, "Join", "Close");
                break;
            case GuildInvitation requests:
                Rows(List(requests.gameObject, "list", typeof(GuildInvitationListMgr)), typeof(FriendRequestItem));
                Buttons(requests, "Agree", "Refuse", "View", "Close");
                break;
            case JobAppointDlg appoint:
                appoint.jobs = new GameObject[jobs.Length];
                for (int i = 0; i < jobs.Length; i++)
                    appoint.jobs[i] = Scenes.Button(appoint.gameObject, jobs[i], jobs[i]);
                break;
            case RichTextModal notice:
                notice.input = Input(notice.gameObject, "input");
                break;
        }
    }

    /// <summary>
    /// The clan window's detail (labels of the clan and its buttons), its member panel, with the
    /// captain's buttons, which take no tap while disabled, and the panel asking a role without a
    /// clan to found or join one.
    /// </summary>
    static void FurnishClan(ClanWindow clan)
    {
        var detail = Part(clan, "detail");
        clan.clanName = Label(detail, "clanName", null);
        clan.captain = Label(detail, "captain", null);
        clan.memberCount = Label(detail, "memberCount", null);
        clan.clanNotice = Label(detail, "clanNotice", null);
        clan.changeNotice = Scenes.Button(detail, "changeNotice", "Notice");
        clan.requests = Scenes.Button(detail, "requests", "Requests");
        clan.showMembers = Scenes.Button(detail, "showMembers", "Members");
        clan.quit = Scenes.Button(detail, "quit", "Leave");
        detail.SetActive(false);
        var apply = Part(clan, "apply");
        clan.ask = Scenes.Button(apply, "ask", "Found or join a clan");
        apply.SetActive(false);

        var panel = Holder(clan.gameObject, "ClanTab", typeof(CaptainMemberPanel)).GetComponent<CaptainMemberPanel>();
        clan.memberPanel = panel;
        List(panel, "memberList", typeof(ClanMemberList));
        Items(panel.memberList, MemberItemPrefab);
        foreach (string button in new[] { "appoint", "changeCaptain", "kickout" })
            Part(panel, button, typeof(BoxCollider), typeof(UIButton));
        clan.showDetail = Scenes.Button(panel.gameObject, "showDetail", "Detail");
        panel.gameObject.SetActive(false);
    }
}
