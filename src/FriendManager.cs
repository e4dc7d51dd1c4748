using System;
using System.Collections.Generic;
using com.syvanex.friend;
using com.syvanex.user;

/// <summary>
/// The role's friends, the friend requests sent to it, the players it blacklisted and the cheers
/// (praises) it got, as the game server syncs them.
/// </summary>
public static class FriendManager
{
    /// <summary>
    /// Texts told for a friend request's result (5250 + ScRequestRet error) and a cheer's
    /// (5260 + ScPraiseRet result).
    /// </summary>
    const int TextRequest = 5250;
    const int TextPraise = 5260;

    static readonly Dictionary<int, FriendStatus> friends = new Dictionary<int, FriendStatus>();
    static readonly Dictionary<int, FriendStatus> requests = new Dictionary<int, FriendStatus>();
    static readonly Dictionary<int, FriendStatus> blacks = new Dictionary<int, FriendStatus>();
    static readonly List<PraiseData> praises = new List<PraiseData>();

    /// <summary>
    /// A friend came or went, or went online or offline.
    /// </summary>
    public static event Action onFriendListChanged;

    /// <summary>
    /// A request came in (true) or was answered (false).
    /// </summary>
    public static event Action<FriendStatus, bool> onRequestListChanged;

    /// <summary>
    /// A player was blacklisted (true) or taken off the blacklist (false).
    /// </summary>
    public static event Action<FriendStatus, bool> onBlackListChanged;

    /// <summary>
    /// A cheer came in (true) or went (false).
    /// </summary>
    public static event Action<PraiseData, bool> onPraiseListChanged;

    /// <summary>
    /// How many cheers the role was given in all.
    /// </summary>
    public static int praisedCount;

    public static bool HasRequest
    {
        get { return requests.Count > 0; }
    }

    public static ICollection<FriendStatus> getFriends()
    {
        return friends.Values;
    }

    public static ICollection<FriendStatus> getFriendRequests()
    {
        return requests.Values;
    }

    public static ICollection<FriendStatus> getBlacks()
    {
        return blacks.Values;
    }

    public static List<PraiseData> getPraises()
    {
        return praises;
    }

    public static bool isFriend(int roleid)
    {
        return friends.ContainsKey(roleid);
    }

    /// <summary>
    /// Asks a player to become a friend.
    /// </summary>
    public static void Request(int roleid)
    {
        GsServer.Instance.Send(new com.syvanex.friend.Request(roleid));
    }

    /// <summary>
    /// Asks a player known by name to become a friend.
    /// </summary>
    public static void Request(string name)
    {
        GsServer.Instance.Send(new RequestByName(name));
    }

    /// <summary>
    /// Accepts a player's friend request; he comes in the friends with the server's confirmation.
    /// </summary>
    public static void Confirm(int roleid)
    {
        GsServer.Instance.Send(new CsRequestConfirmed(roleid));
    }

    public static void Refuse(int roleid)
    {
        GsServer.Instance.Send(new CsRequestRefused(roleid));
        RemoveRequest(roleid);
    }

    /// <summary>
    /// Takes a player off the blacklist.
    /// </summary>
    public static void Relieve(int roleid)
    {
        GsServer.Instance.Send(new RemoveBlackList(roleid));
    }

    /// <summary>
    /// The role blacklisted a player: he is no friend any more.
    /// </summary>
    public static void AddBlackList(AddBlackList black)
    {
        friends.Remove(black.roleid);
        RemoveRequest(black.roleid);
        FriendsChanged();
    }

    public static void Response(AddedBlackList black)
    {
        FriendStatus status = new FriendStatus { roleid = black.roleid, property = black.info };
        blacks[black.roleid] = status;
        if (onBlackListChanged != null) onBlackListChanged(status, true);
    }

    public static void RemoveBlackList(RemoveBlackList remove)
    {
        FriendStatus status;
        if (!blacks.TryGetValue(remove.roleid, out status))
            return;
        blacks.Remove(remove.roleid);
        if (onBlackListChanged != null) onBlackListChanged(status, false);
    }

    public static void SynPraiseList(ScSyncPraiseList list)
    {
        praises.Clear();
        foreach (PraiseInfo info in list.priases)
            praises.Add(new PraiseData(info));
        praisedCount = list.prasedcount;
    }

    /// <summary>
    /// A player cheered the role.
    /// </summary>
    public static void Praise(ScPraise praise)
    {
        PraiseInfo info = new PraiseInfo { fromid = praise.fromid, basicinfo = praise.basicinfo, time = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds };
        PraiseData data = new PraiseData(info);
        praises.Add(data);
        praisedCount++;
        if (onPraiseListChanged != null) onPraiseListChanged(data, true);
    }

    public static void Process(ScPraiseRet ret)
    {
        Callboard.Show(TextPraise + ret.retcode);
    }

    public static void Process(ScRequestRet ret)
    {
        Callboard.Show(TextRequest + ret.errcode);
    }

    /// <summary>
    /// What friends said while the role was offline goes to the friend channel.
    /// </summary>
    public static void Response(ScOfflineFriendMessage offline)
    {
        foreach (FriendMessage message in offline.messages)
        {
            FriendStatus friend;
            friends.TryGetValue(message.friendid, out friend);
            string name = friend != null ? friend.property.name : string.Empty;
            TalkManager.Response(new com.syvanex.chat.PrivateMessage(message.message, message.friendid, name, 0, 0, 0, 0));
        }
    }

    public static void Response(ScFriendFightInfo info)
    {
        FriendStatus friend;
        if (friends.TryGetValue(info.roleid, out friend))
            friend.fightType = info.fightinfo != null ? info.fightinfo.fighttype : FightInfo.TYPE_NONE;
    }

    /// <summary>
    /// The server's whole list of the role's friends and blacklisted players.
    /// </summary>
    public static void SynFriendList(ScFriendList list)
    {
        blacks.Clear();
        foreach (KeyValuePair<int, Property> pair in list.blacklist)
            blacks[pair.Key] = new FriendStatus { roleid = pair.Key, property = pair.Value };
        friends.Clear();
        foreach (KeyValuePair<int, Property> pair in list.friendlist)
        {
            FightInfo fight;
            list.fightfriends.TryGetValue(pair.Key, out fight);
            friends[pair.Key] = new FriendStatus
            {
                roleid = pair.Key,
                property = pair.Value,
                online = list.onlinefriends.Contains(pair.Key),
                fightType = fight != null ? fight.fighttype : FightInfo.TYPE_NONE
            };
        }
        FriendsChanged();
    }

    public static void OnFriendStatusChanged(ScFriendStatus status)
    {
        FriendStatus friend;
        if (friends.TryGetValue(status.roleid, out friend))
            friend.online = status.status == ScFriendStatus.ONLINE;
        FriendsChanged();
    }

    /// <summary>
    /// A player asks to become a friend: the request dialog asks the role to accept him.
    /// </summary>
    public static void Request(ScRequest request)
    {
        AddRequest(request.targetid, request.info);
        FriendRequestDialog dialog = DialogMgr.Get("FriendRequestDialog") as FriendRequestDialog;
        if (dialog == null)
            return;
        dialog.SetData(new KeyValuePair<int, Property>(request.targetid, request.info));
        DialogMgr.queueDialog(dialog);
    }

    public static void Response(ScRequestList list)
    {
        foreach (KeyValuePair<int, Property> pair in list.requests)
            AddRequest(pair.Key, pair.Value);
    }

    public static void Response(ScRequestConfirmed confirmed)
    {
        friends[confirmed.targetid] = new FriendStatus
        {
            roleid = confirmed.targetid,
            property = confirmed.info,
            online = confirmed.onlinestatus == ScFriendStatus.ONLINE,
            fightType = confirmed.fightinfo != null ? confirmed.fightinfo.fighttype : FightInfo.TYPE_NONE
        };
        RemoveRequest(confirmed.targetid);
        FriendsChanged();
    }

    public static void Response(ScRequestRefused refused)
    {
        RemoveRequest(refused.targetid);
    }

    static void FriendsChanged()
    {
        if (onFriendListChanged != null) onFriendListChanged();
    }

    static void AddRequest(int roleid, Property info)
    {
        FriendStatus status = new FriendStatus { roleid = roleid, property = info };
        requests[roleid] = status;
        if (onRequestListChanged != null) onRequestListChanged(status, true);
    }

    static void RemoveRequest(int roleid)
    {
        FriendStatus status;
        if (!requests.TryGetValue(roleid, out status))
            return;
        requests.Remove(roleid);
        if (onRequestListChanged != null) onRequestListChanged(status, false);
    }
}
