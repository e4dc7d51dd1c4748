using System.Collections.Generic;
using com.syvanex.fight;
using com.syvanex.room;

/// <summary>
/// The room the role is in, as the game server last synced it, and the result of its last fight.
/// </summary>
public class CurrentRoom
{
    /// <summary>
    /// The room flags the room admin toggles: others may join while the fight runs, and the sides
    /// are balanced automatically.
    /// </summary>
    public const int OPEN_JOINABLE_FLAG = RoomInfo.FLAG_JOINABLE_WHILE_PLAYING;
    public const int AUTO_OPEN_FLAG = RoomInfo.FLAG_AUTOBANLENCED;

    /// <summary>
    /// What ReverseSide gives for a side that has no opposite.
    /// </summary>
    const int NoSide = RoomInfo.SIDE_ALL;

    public static CurrentRoom instance = new CurrentRoom();

    /// <summary>
    /// The result of the last fight; kept across the battle scene and back.
    /// </summary>
    public static ScFightResult fightResult;

    /// <summary>
    /// The role's own rewards and losses of the last fight, and the repair cost of each item it
    /// wore out (item id to cost).
    /// </summary>
    public static ScSelfFightDetail selfFightDetail;
    public static readonly Dictionary<int, int> equipRepairCost = new Dictionary<int, int>();

    public int id;
    public int owner;
    public RoomInfo roomInfo;
    public readonly Dictionary<int, BattleSidePlayer> players = new Dictionary<int, BattleSidePlayer>();

    /// <summary>
    /// The line (room hall) whose room list was shown last.
    /// </summary>
    public int lineid;

    /// <summary>
    /// The role watches the room instead of playing in it.
    /// </summary>
    public bool isObserver;

    /// <summary>
    /// The password the owner set; the server does not send it back.
    /// </summary>
    public string Password = string.Empty;

    int mapId;

    /// <summary>
    /// Leaves the room: the next room starts from a blank state.
    /// </summary>
    public static void Reset()
    {
        instance = new CurrentRoom();
    }

    /// <summary>
    /// The other side of a two-sided room; a side with no opposite gives SIDE_ALL.
    /// </summary>
    public static int ReverseSide(int side)
    {
        switch (side)
        {
            case RoomInfo.SIDE_POLISE:
                return RoomInfo.SIDE_TERRIST;
            case RoomInfo.SIDE_TERRIST:
                return RoomInfo.SIDE_POLISE;
        }
        return NoSide;
    }

    /// <summary>
    /// Forgets the room and its players after a fight, keeping the line.
    /// </summary>
    public void Clear()
    {
        id = 0;
        owner = 0;
        roomInfo = null;
        players.Clear();
        isObserver = false;
        Password = string.Empty;
    }

    /// <summary>
    /// The room's map; also kept when no room info came (a match started by the server).
    /// </summary>
    public int mapid
    {
        get { return roomInfo != null ? roomInfo.mapid : mapId; }
        set
        {
            mapId = value;
            if (roomInfo != null)
                roomInfo.mapid = value;
        }
    }

    public int gamemode
    {
        get { return roomInfo != null ? roomInfo.gamemode : 0; }
    }

    public int equiplimitid
    {
        get { return roomInfo != null ? roomInfo.equiplimitid : 0; }
    }

    public int flags
    {
        get { return roomInfo != null ? roomInfo.flags : 0; }
    }

    public int playerLimits
    {
        get { return roomInfo != null ? roomInfo.playerlimits : 0; }
    }

    public string Title
    {
        get { return roomInfo != null ? roomInfo.title : string.Empty; }
    }

    /// <summary>
    /// The room asks a password to join.
    /// </summary>
    public bool Locked
    {
        get { return (flags & RoomInfo.FLAG_PASSWORD) != 0; }
    }

    public bool isJoinable
    {
        get { return (flags & RoomInfo.FLAG_JOINABLE_WHILE_PLAYING) != 0; }
    }

    public bool isAutioAim
    {
        get { return (flags & RoomInfo.FLAG_AUTOAIM) != 0; }
    }

    public bool IsBiochemMode
    {
        get { return gamemode == RoomInfo.MODE_BIOCHEMISTRY; }
    }

    public bool isBlackMode
    {
        get { return gamemode == RoomInfo.MODE_DARK; }
    }

    /// <summary>
    /// Two sides fight each other; in the free-for-all, zombie and terminator modes every player
    /// is on his own or on one side.
    /// </summary>
    public bool IsBothSides
    {
        get
        {
            switch (gamemode)
            {
                case RoomInfo.MODE_KILLMATCH:
                case RoomInfo.MODE_BIOCHEMISTRY:
                case RoomInfo.MODE_TERMINATOR:
                    return false;
            }
            return true;
        }
    }

    public bool IsSingle
    {
        get { return !IsBothSides; }
    }

    /// <summary>
    /// Enough players to start: someone on each side of a two-sided room, else two players.
    /// </summary>
    public bool IsMatchable
    {
        get
        {
            if (IsBothSides)
                return GetPlayers(RoomInfo.SIDE_POLISE).Count > 0 && GetPlayers(RoomInfo.SIDE_TERRIST).Count > 0;
            return players.Count > 1;
        }
    }

    public bool IsFull
    {
        get { return players.Count >= playerLimits; }
    }

    public int MaxSideMemebers
    {
        get { return System.Math.Max(GetPlayers(RoomInfo.SIDE_POLISE).Count, GetPlayers(RoomInfo.SIDE_TERRIST).Count); }
    }

    public int selfSide
    {
        get
        {
            BattleSidePlayer self = getUserInfo(UserManager.GetUserId());
            return self != null ? self.playerInfo.side : 0;
        }
    }

    /// <summary>
    /// The role won the last fight: as the winner of a free-for-all or on the winning side.
    /// </summary>
    public bool isMyWin
    {
        get
        {
            if (fightResult == null)
                return false;
            int me = UserManager.GetUserId();
            if (fightResult.winrole == me)
                return true;
            FightResultInfo mine;
            return fightResult.resulttable != null && fightResult.resulttable.TryGetValue(me, out mine)
                && mine.side == fightResult.winside;
        }
    }

    public bool isOwner(int roleid)
    {
        return owner == roleid;
    }

    public int getUserSize()
    {
        return players.Count;
    }

    public bool isExist(int roleid)
    {
        return players.ContainsKey(roleid);
    }

    public BattleSidePlayer getUserInfo(int roleid)
    {
        BattleSidePlayer player;
        players.TryGetValue(roleid, out player);
        return player;
    }

    /// <summary>
    /// The players of a side, in the order they joined.
    /// </summary>
    public LinkedList<BattleSidePlayer> GetPlayers(int side)
    {
        LinkedList<BattleSidePlayer> list = new LinkedList<BattleSidePlayer>();
        foreach (BattleSidePlayer player in players.Values)
        {
            if (player.playerInfo.side == side)
                list.AddLast(player);
        }
        return list;
    }

    /// <summary>
    /// Adds or replaces a player as the server sent him.
    /// </summary>
    public void SetPlayer(int roleid, PlayerInfo info)
    {
        players[roleid] = new BattleSidePlayer { roleid = roleid, playerInfo = info };
    }

    /// <summary>
    /// The player lets the owner's assistants invite others.
    /// </summary>
    public bool CanInvited(int roleid)
    {
        BattleSidePlayer player = getUserInfo(roleid);
        return player != null && (player.playerInfo.flags & PlayerInfo.INVITEBLE) != 0;
    }

    public bool isReady(PlayerInfo player)
    {
        return (player.flags & PlayerInfo.READY) != 0;
    }

    public bool isReady(int roleid)
    {
        BattleSidePlayer player = getUserInfo(roleid);
        return player != null && isReady(player.playerInfo);
    }

    /// <summary>
    /// Every player but the one given is ready.
    /// </summary>
    public bool IsReadyExcept(int roleid)
    {
        foreach (BattleSidePlayer player in players.Values)
        {
            if (player.roleid != roleid && !isReady(player.playerInfo))
                return false;
        }
        return true;
    }
}
