using System;
using System.Collections.Generic;
using com.syvanex.chat;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.room;
using com.syvanex.user;

/// <summary>
/// Rooms and matches on the game server: the lines (room halls) and their rooms, joining, watching
/// and the requests a room's members send, the room and match state the server syncs back, and the
/// rewards of the fight just played.
/// </summary>
public static class FightManager
{
    /// <summary>
    /// The rooms a line holds at full load.
    /// </summary>
    const int LineCapacity = 100;

    /// <summary>
    /// Texts shown when a join (5040 + ScJoinRoomRes error) or a watch (5060 + ScWatchRoomRes
    /// error) is refused, when an invitation is declined, and when a repair or the double reward
    /// fails.
    /// </summary>
    const int TextJoinFailed = 5040;
    const int TextWatchFailed = 5060;
    const int TextInviteRejected = 5070;
    const int TextRepairFailed = 5071;
    const int TextDoubleFailed = 5072;

    /// <summary>
    /// Text told to a role put out of its room.
    /// </summary>
    const int TextKickedOut = 5076;

    /// <summary>
    /// Opens the line list (or the lobby when there is one line) when the line info arrives.
    /// </summary>
    static bool openLines;

    /// <summary>
    /// The last join: the room or the friend whose room it was, whether its failure is told to
    /// the player (a quick join tries the next room silently instead), and whether it carried a
    /// password (a refused one is wrong; without one the room asks for it).
    /// </summary>
    static int joiningRoom = -1;
    static int joiningFriend = -1;
    static bool joinPrompt;
    static bool joinWithPassword;

    /// <summary>
    /// The rooms of the line shown last, by room id.
    /// </summary>
    static readonly Dictionary<int, RoomStatus> roomStatus = new Dictionary<int, RoomStatus>();

    static string ctalkRoomId;

    public static int currentLine;
    public static LineItemData[] lineItemData;

    /// <summary>
    /// LobbyWindow's quick join is trying the rooms one after another.
    /// </summary>
    public static bool quickJoining;

    public static event Action<LineItemData[]> onLineInfo;
    public static event Action<List<RoomItemData>> onRoomlistChanged;

    /// <summary>
    /// The role entered a room (joined, created or watching) or failed to join one.
    /// </summary>
    public static event Action onJoinSuccess;
    public static event Action onJoinFailed;

    /// <summary>
    /// The room's settings or players changed.
    /// </summary>
    public static event Action onRoomInfoChanged;

    /// <summary>
    /// The role was put out of the room, or left it (or the room was dismissed).
    /// </summary>
    public static event Action onKickout;
    public static event Action onQuit;

    /// <summary>
    /// A room member's quick chat: (role id, text).
    /// </summary>
    public static event Action<int, string> onTeamMessage;

    /// <summary>
    /// The reward dialog of the last fight closed: the room's ready countdown may start again.
    /// </summary>
    public static event Action OnCountDown;

    public static event Action<BattleInvitationItemData> onInvite;
    public static event Action onSelfFightDetail;

    /// <summary>
    /// The result of the fight came (CurrentRoom.fightResult); the battle scene ends the match on it.
    /// </summary>
    public static event Action onFightResult;
    public static event Action onRepairLastEquip;
    public static event Action onDoubleReward;

    /// <summary>
    /// The voice chat room of the fight arrived: whether there is one.
    /// </summary>
    public static event Action<bool> VoiceConfigDelegate;

    /// <summary>
    /// Waiting for a place to watch a room: shown (true) with WaitInfo, or no longer (false).
    /// </summary>
    public static event Action<bool> WaitInfoChanged;
    public static ScWaitWatchInfo WaitInfo { get; private set; }

    /// <summary>
    /// Watching: whether the role is ready to watch the next fight, and the watchers against the
    /// most the room takes.
    /// </summary>
    public static event Action WatchReadyChanged;
    public static event Action WatchInfoChanged;
    public static int watchReady { get; private set; }
    public static int watchCurrent { get; private set; }
    public static int watchMixim { get; private set; }

    /// <summary>
    /// This week's match points, the matches left today and the matches won.
    /// </summary>
    public static int MatchPoint { get; private set; }
    public static int MatchRemain { get; private set; }
    public static int Wins { get; private set; }

    /// <summary>
    /// The last match season's winners and their prize: the item and how long it lasts.
    /// </summary>
    public static Dictionary<int, Property> Winners = new Dictionary<int, Property>();
    public static int WinPrize { get; private set; }
    public static int PrizeTime { get; private set; }

    public static string CTalkRoomId
    {
        get { return ctalkRoomId; }
        set
        {
            ctalkRoomId = value;
            if (VoiceConfigDelegate != null) VoiceConfigDelegate(!string.IsNullOrEmpty(value));
        }
    }

    /// <summary>
    /// Asks for the room count of each line; open shows the lines when they arrive.
    /// </summary>
    public static void ShowLine(bool open)
    {
        openLines = open;
        GsServer.Instance.Send(new CsShowLineStatus());
    }

    public static void RequestRoomList(int line)
    {
        GsServer.Instance.Send(new CsRoomList(line));
    }

    public static RoomStatus GetRoomStatus(int roomid)
    {
        RoomStatus status;
        roomStatus.TryGetValue(roomid, out status);
        return status;
    }

    public static bool IsRoomStarted(int roomid)
    {
        RoomStatus status = GetRoomStatus(roomid);
        return status != null && status.status == RoomStatus.STARTED;
    }

    public static void CreateRoom(int line)
    {
        GsServer.Instance.Send(new CsCreateRoom(line));
    }

    /// <summary>
    /// Joins a room; prompt tells the player why it failed (or asks its password).
    /// </summary>
    public static void JoinRoom(int roomid, bool prompt)
    {
        joiningRoom = roomid;
        joiningFriend = -1;
        joinPrompt = prompt;
        joinWithPassword = false;
        GsServer.Instance.Send(new CsJoinRoom(roomid, string.Empty));
    }

    public static void JoinRoomPassword(int roomid, string password)
    {
        joiningRoom = roomid;
        joiningFriend = -1;
        joinPrompt = true;
        joinWithPassword = !string.IsNullOrEmpty(password);
        GsServer.Instance.Send(new CsJoinRoom(roomid, password));
    }

    /// <summary>
    /// Joins the room a player (a friend, a chat partner) is in.
    /// </summary>
    public static void JoinRoomByRoleId(int roleid)
    {
        JoinFriendRoomPassword(roleid, string.Empty);
    }

    public static void JoinFriendRoomPassword(int friendid, string password)
    {
        joiningRoom = -1;
        joiningFriend = friendid;
        joinPrompt = true;
        joinWithPassword = !string.IsNullOrEmpty(password);
        GsServer.Instance.Send(new CsJoinFriendRoom(friendid, password));
    }

    public static void WatchRoom(int roomid, string password)
    {
        GsServer.Instance.Send(new CsWatchRoom(roomid, password));
    }

    public static void WatchReady(int roomid, int ready)
    {
        GsServer.Instance.Send(new CsWatchReady(roomid, ready));
    }

    /// <summary>
    /// Forgets the watching state: the wait for a place, the ready flag and the watcher count.
    /// </summary>
    public static void ClearWatch()
    {
        WaitInfo = null;
        watchReady = 0;
        watchCurrent = 0;
        watchMixim = 0;
    }

    public static void Quit(int roomid)
    {
        GsServer.Instance.Send(new CsQuit(roomid, 0));
    }

    public static void Ready(int ready, int roomid)
    {
        GsServer.Instance.Send(new CsSetReadyState(ready, roomid));
    }

    /// <summary>
    /// Sends the room's settings as the owner changed them in CurrentRoom.roomInfo.
    /// </summary>
    public static void ChangeRoom()
    {
        CurrentRoom room = CurrentRoom.instance;
        GsServer.Instance.Send(new CsChangeRoomInfo(room.roomInfo, room.id));
    }

    /// <summary>
    /// Sets whether others may join while the fight runs and whether aiming is assisted.
    /// </summary>
    public static void ChangeFlags(bool joinable, bool autoAim)
    {
        RoomInfo info = CurrentRoom.instance.roomInfo;
        int flags = info.flags & ~(RoomInfo.FLAG_JOINABLE_WHILE_PLAYING | RoomInfo.FLAG_AUTOAIM);
        if (joinable)
            flags |= RoomInfo.FLAG_JOINABLE_WHILE_PLAYING;
        if (autoAim)
            flags |= RoomInfo.FLAG_AUTOAIM;
        info.flags = flags;
        ChangeRoom();
    }

    public static void ChangeTitle(int roomid, string title)
    {
        RoomInfo info = CurrentRoom.instance.roomInfo;
        info.title = title;
        GsServer.Instance.Send(new CsChangeRoomInfo(info, roomid));
    }

    /// <summary>
    /// Sets the room's password; an empty one opens the room again.
    /// </summary>
    public static void EncryptRoom(int roomid, string password)
    {
        CurrentRoom.instance.Password = password;
        GsServer.Instance.Send(new CsRoomPassword(roomid, password));
    }

    public static void ChangeSide(int side, int roomid)
    {
        GsServer.Instance.Send(new CsChangeSide(side, roomid));
    }

    /// <summary>
    /// Lets a member invite others (enabled 1) or takes it back (0).
    /// </summary>
    public static void EnableInvite(int roleid, int enabled, int roomid)
    {
        GsServer.Instance.Send(new CsEnableInvite(roleid, enabled, roomid));
    }

    public static void Invite(int roleid, int roomid)
    {
        GsServer.Instance.Send(new CsInvite(roleid, roomid));
    }

    /// <summary>
    /// Declines a player's invitation to his room.
    /// </summary>
    public static void Reject(int inviter)
    {
        GsServer.Instance.Send(new CsReject(inviter));
    }

    public static void Kickout(int roomid, int roleid)
    {
        GsServer.Instance.Send(new CsKickout(roomid, roleid));
    }

    public static void RepairLastEquips()
    {
        GsServer.Instance.Send(new CsRepareLastEquips());
    }

    public static void DoubleReward()
    {
        GsServer.Instance.Send(new CsDoubleReward());
    }

    public static void CountDown()
    {
        if (OnCountDown != null) OnCountDown();
    }

    public static void Response(ScLineInfo info)
    {
        List<LineItemData> lines = new List<LineItemData>();
        for (int i = 0; i < info.lineroomcount.Count; i++)
            lines.Add(new LineItemData { line = i, roomCount = info.lineroomcount[i], maxRoom = LineCapacity, name = i.ToString() });
        lineItemData = lines.ToArray();
        if (onLineInfo != null) onLineInfo(lineItemData);

        if (openLines)
        {
            openLines = false;
            if (lineItemData.Length <= 1)
            {
                currentLine = 0;
                WindowMgr.LoadWindow("LobbyWindow");
            }
            else
            {
                WindowMgr.LoadWindow("LineWindow");
            }
        }
    }

    public static void Response(ScRoomList list)
    {
        CurrentRoom.instance.lineid = list.lineidx;
        roomStatus.Clear();
        List<RoomItemData> rooms = new List<RoomItemData>();
        foreach (RoomStatus status in list.roomstatus)
        {
            roomStatus[status.roomid] = status;
            rooms.Add(new RoomItemData
            {
                roomid = status.roomid,
                line = list.lineidx,
                map = status.roominfo.mapid,
                playerLimit = status.roominfo.playerlimits,
                status = status
            });
        }
        if (onRoomlistChanged != null) onRoomlistChanged(rooms);
    }

    public static void Response(ScSuperRankPointSync sync)
    {
        MatchPoint = sync.weekpoint;
        MatchRemain = sync.remaintimes;
        Wins = sync.win;
    }

    /// <summary>
    /// The season's winners: the result dialog shows them.
    /// </summary>
    public static void Response(ScSuperRankEndBrd brd)
    {
        Winners = brd.winners;
        WinPrize = brd.itemid;
        PrizeTime = brd.itemtime;
        DialogMgr.queueDialog("MatchResult");
    }

    public static void Response(ScSyncRoomInfo sync)
    {
        CurrentRoom room = CurrentRoom.instance;
        room.roomInfo = sync.roominfo;
        room.owner = sync.owner;
        SetPlayers(room, sync.players);
    }

    /// <summary>
    /// The room of a match the server made up.
    /// </summary>
    public static void Response(ScSyncRankRoomInfo sync)
    {
        CurrentRoom room = CurrentRoom.instance;
        room.id = sync.id;
        room.roomInfo = sync.roominfo;
        SetPlayers(room, sync.players);
    }

    static void SetPlayers(CurrentRoom room, Dictionary<int, PlayerInfo> players)
    {
        room.players.Clear();
        foreach (KeyValuePair<int, PlayerInfo> pair in players)
            room.SetPlayer(pair.Key, pair.Value);
        RoomChanged();
    }

    static void RoomChanged()
    {
        if (onRoomInfoChanged != null) onRoomInfoChanged();
    }

    public static void Response(ScJoinRoomRes res)
    {
        if (res.retcode == 0)
        {
            CurrentRoom.instance.id = res.roomid;
            if (onJoinSuccess != null) onJoinSuccess();
            return;
        }
        if (joinPrompt)
        {
            if (res.retcode == ScJoinRoomRes.ERROR_PASSWORD && !joinWithPassword)
            {
                InputModal modal = (InputModal)ModalMgr.Load("Input");
                if (modal != null)
                    modal.SetPassword(joiningRoom, joiningFriend);
            }
            else
            {
                Callboard.Show(TextJoinFailed + res.retcode);
            }
        }
        if (onJoinFailed != null) onJoinFailed();
    }

    public static void Response(ScCreateRoomRes res)
    {
        CurrentRoom.instance.id = res.roomid;
        CurrentRoom.instance.owner = UserManager.GetUserId();
        if (onJoinSuccess != null) onJoinSuccess();
    }

    /// <summary>
    /// Watching a room: a locked room asks its password first.
    /// </summary>
    public static void Response(ScWatchRoomRes res)
    {
        if (res.retcode == 0)
        {
            CurrentRoom.instance.id = res.roomid;
            CurrentRoom.instance.isObserver = true;
            if (onJoinSuccess != null) onJoinSuccess();
        }
        else if (res.retcode == ScWatchRoomRes.ERROR_PASSWORD)
        {
            InputModal modal = (InputModal)ModalMgr.Load("Input");
            if (modal != null)
                modal.SetWatchRoom(res.roomid);
        }
        else
        {
            Callboard.Show(TextWatchFailed + res.retcode);
        }
    }

    public static void Response(ScWaitWatchInfo info)
    {
        WaitInfo = info;
        if (WaitInfoChanged != null) WaitInfoChanged(true);
    }

    public static void Response(ScCancelWaitWatch cancel)
    {
        WaitInfo = null;
        if (WaitInfoChanged != null) WaitInfoChanged(false);
    }

    public static void Response(ScWatchReady ready)
    {
        watchReady = ready.ready;
        if (WatchReadyChanged != null) WatchReadyChanged();
    }

    public static void Response(ScWatchRoomSyncInfo info)
    {
        watchCurrent = info.currnum;
        watchMixim = info.maxnum;
        if (WatchInfoChanged != null) WatchInfoChanged();
    }

    public static void Response(ScChangeRoomInfo change)
    {
        CurrentRoom.instance.roomInfo = change.roominfo;
        RoomChanged();
    }

    public static void Response(ScAddPlayer add)
    {
        CurrentRoom.instance.SetPlayer(add.roleid, add.playerinfo);
        RoomChanged();
    }

    public static void Response(ScRemovePlayer remove)
    {
        CurrentRoom.instance.players.Remove(remove.roleid);
        RoomChanged();
    }

    public static void Response(ScOwnerChange change)
    {
        CurrentRoom.instance.owner = change.owner;
        RoomChanged();
    }

    public static void Response(ScSyncPlayerFlag flag)
    {
        BattleSidePlayer player = CurrentRoom.instance.getUserInfo(flag.roleid);
        if (player == null)
            return;
        player.playerInfo.flags = flag.flags;
        player.playerInfo.side = flag.side;
        RoomChanged();
    }

    /// <summary>
    /// The server confirms the role left the room.
    /// </summary>
    public static void Response(CsQuit quit)
    {
        if (onQuit != null) onQuit();
    }

    public static void Response(Dismiss dismiss)
    {
        if (dismiss.roomid != CurrentRoom.instance.id)
            return;
        if (onQuit != null) onQuit();
    }

    /// <summary>
    /// A member was put out by the owner: the role itself, or another one.
    /// </summary>
    public static void Response(CsKickout kick)
    {
        if (kick.kickoutid == UserManager.GetUserId())
        {
            Kicked();
            return;
        }
        CurrentRoom.instance.players.Remove(kick.kickoutid);
        RoomChanged();
    }

    public static void Response(ScKickout kick)
    {
        Kicked();
    }

    static void Kicked()
    {
        CurrentRoom.Reset();
        Callboard.Show(TextKickedOut);
        if (onKickout != null) onKickout();
    }

    public static void Response(ChatMessageInTeam message)
    {
        if (message.roomid != CurrentRoom.instance.id)
            return;
        TalkManager.AddRoomMsg(message.roleid, message.content);
        if (onTeamMessage != null) onTeamMessage(message.roleid, message.content);
    }

    /// <summary>
    /// A player invites the role to his room: the invitation dialog asks.
    /// </summary>
    public static void Response(ScInviteInfo info)
    {
        BattleInvitationItemData data = new BattleInvitationItemData
        {
            roomid = info.roomid,
            roleid = info.inviter,
            gamemode = GameMode.NORMAL,
            playerName = info.inviterinfo.name,
            password = info.pwd
        };
        DialogMgr.Load("GameInvitation");
        if (onInvite != null) onInvite(data);
    }

    public static void Response(ScReject reject)
    {
        Callboard.Show(TextInviteRejected);
    }

    public static void Response(ScFightResult result)
    {
        CurrentRoom.fightResult = result;
        if (onFightResult != null) onFightResult();
    }

    public static void Response(ScSelfFightDetail detail)
    {
        CurrentRoom.selfFightDetail = detail;
        if (onSelfFightDetail != null) onSelfFightDetail();
    }

    /// <summary>
    /// What repairing each item worn out in the fight costs.
    /// </summary>
    public static void Response(ScFightItemCost cost)
    {
        CurrentRoom.equipRepairCost.Clear();
        foreach (KeyValuePair<int, int> pair in cost.cost)
            CurrentRoom.equipRepairCost[pair.Key] = pair.Value;
    }

    public static void Response(ScRepareLastEquipsRet ret)
    {
        if (ret.retcode != 0)
        {
            Callboard.Show(TextRepairFailed);
            return;
        }
        CurrentRoom.equipRepairCost.Clear();
        if (onRepairLastEquip != null) onRepairLastEquip();
    }

    public static void Response(ScDoubleRewardRet ret)
    {
        if (ret.retcode != 0)
        {
            Callboard.Show(TextDoubleFailed);
            return;
        }
        if (onDoubleReward != null) onDoubleReward();
    }
}
