using System;
using System.Collections.Generic;
using com.syvanex.chat;
using MiniJSON;
using UnityEngine;

/// <summary>
/// The chat: sending on the channel the chat board shows (world, clan, friend, whisper), the
/// messages received on each, the horn broadcasts for the rolling board, and blacklisting a
/// talker. World and clan messages carry only the sender's id, so their text is sent packed with
/// the sender's name and badges.
/// </summary>
public static class TalkManager
{
    /// <summary>
    /// Seconds between two messages of the role, and the messages kept a channel.
    /// </summary>
    const float SendCD = 3f;
    const int HistorySize = 50;

    /// <summary>
    /// The message type of a horn broadcast (TalkMessage.type).
    /// </summary>
    const int TypeLaba = 1;

    /// <summary>
    /// Texts shown when the role talks too fast, of a horn broadcast refused (5180 +
    /// ScBroadcastMessage result), of a broadcast on the rolling board and of a VIP logging in.
    /// </summary>
    const int TextTooFast = 5175;
    const int TextBroadcastFailed = 5180;
    const int TextLaba = 5185;
    const int TextVipLogin = 5186;

    static readonly Dictionary<TalkChannel, List<TalkMessage>> history = new Dictionary<TalkChannel, List<TalkMessage>>();
    static readonly List<TalkMessage> roomMsgs = new List<TalkMessage>();
    static float lastSent = float.MinValue;

    /// <summary>
    /// The channel the chat board shows and sends on.
    /// </summary>
    public static TalkChannel Channel = TalkChannel.World;

    /// <summary>
    /// The friend talked to on the friend channel, and the player talked to on the whisper channel.
    /// </summary>
    public static int TalkerId;
    public static TalkPartner WhisperRole;

    public static event Action<TalkMessage> WorldMessage;

    /// <summary>
    /// A message was kept on its channel: one received, or the role's own private one.
    /// </summary>
    public static event Action<TalkMessage> MessageKept;

    /// <summary>
    /// A horn broadcast or a player's rolling message, for the rolling board.
    /// </summary>
    public static event Action<string> LabaMessage;

    /// <summary>
    /// The messages kept of a channel for the chat board, oldest first.
    /// </summary>
    public static List<TalkMessage> GetMessages(TalkChannel channel)
    {
        List<TalkMessage> list;
        if (!history.TryGetValue(channel, out list))
            history[channel] = list = new List<TalkMessage>();
        return list;
    }

    /// <summary>
    /// The role talks too fast: told, and the message is not sent.
    /// </summary>
    public static bool InCD(string msg)
    {
        if (Time.realtimeSinceStartup - lastSent >= SendCD)
            return false;
        Callboard.Show(TextTooFast);
        return true;
    }

    /// <summary>
    /// Sends a message of the role on its channel.
    /// </summary>
    public static void QueueFPSMsg(TalkMessage msg)
    {
        lastSent = Time.realtimeSinceStartup;
        msg.gender = UserManager.Gender;
        switch (msg.channel)
        {
            case TalkChannel.World:
                GsServer.Instance.Send(new ChatMessage(msg.roleid, Pack(msg)));
                break;
            case TalkChannel.Society:
                GsServer.Instance.Send(new ChatMessageInSociety(msg.roleid, Pack(msg)));
                break;
            case TalkChannel.Friend:
            case TalkChannel.Whisper:
                int target = msg.channel == TalkChannel.Friend ? TalkerId : WhisperRole.roleid;
                msg.goalid = target;
                GsServer.Instance.Send(new com.syvanex.chat.PrivateMessage(msg.content, target, msg.rolename, msg.vip, msg.monthcard, msg.icon, msg.rank));
                Keep(msg);
                break;
        }
    }

    /// <summary>
    /// Stops hearing a player: the server blacklists him, and what he said is no longer kept.
    /// </summary>
    public static void Black(int roleid)
    {
        GsServer.Instance.Send(new com.syvanex.friend.AddBlackList(roleid));
        foreach (List<TalkMessage> list in history.Values)
            list.RemoveAll(msg => msg.roleid == roleid);
    }

    /// <summary>
    /// A room member's quick chat, kept while the role is in the room.
    /// </summary>
    public static void AddRoomMsg(int roleid, string content)
    {
        roomMsgs.Add(new TalkMessage { roleid = roleid, content = content });
        if (roomMsgs.Count > HistorySize)
            roomMsgs.RemoveAt(0);
    }

    public static void ClearRoomMsgs()
    {
        roomMsgs.Clear();
    }

    public static void Response(ChatMessage message)
    {
        TalkMessage msg = Unpack(message.roleid, message.content, TalkChannel.World);
        Keep(msg);
        if (WorldMessage != null) WorldMessage(msg);
    }

    public static void Response(ChatMessageInSociety message)
    {
        Keep(Unpack(message.roleid, message.content, TalkChannel.Society));
    }

    /// <summary>
    /// A player talks to the role: on the friend channel when he is a friend.
    /// </summary>
    public static void Response(com.syvanex.chat.PrivateMessage message)
    {
        Keep(new TalkMessage
        {
            channel = FriendManager.isFriend(message.roleid) ? TalkChannel.Friend : TalkChannel.Whisper,
            roleid = message.roleid,
            rolename = message.name,
            vip = message.viplevel,
            monthcard = message.monthcard,
            icon = message.icon,
            rank = message.rank,
            content = message.content,
            goalid = UserManager.GetUserId(),
            readed = false
        });
    }

    /// <summary>
    /// A horn broadcast: on the rolling board, and in the world channel.
    /// </summary>
    public static void Response(BroadcastMessage message)
    {
        if (LabaMessage != null) LabaMessage(TextPool.Get(TextLaba, message.name, message.content));
        TalkMessage msg = new TalkMessage
        {
            roleid = message.roleid,
            rolename = message.name,
            vip = message.viplevel,
            monthcard = message.monthcard,
            icon = message.icon,
            rank = message.rank,
            content = message.content,
            type = TypeLaba
        };
        Keep(msg);
        if (WorldMessage != null) WorldMessage(msg);
    }

    public static void Response(ScBroadcastMessage ret)
    {
        if (ret.result != ScBroadcastMessage.SUCCESS)
            Callboard.Show(TextBroadcastFailed + ret.result);
    }

    public static void Response(UserRollingMessage message)
    {
        if (LabaMessage != null) LabaMessage(TextPool.Get(TextLaba, message.name, message.content));
    }

    public static void Response(com.syvanex.user.ScVipLoginBrd brd)
    {
        UserManager.BroadcastRollingMessage(TextPool.Get(TextVipLogin, brd.viplevel, brd.name));
    }

    static void Keep(TalkMessage msg)
    {
        List<TalkMessage> list = GetMessages(msg.channel);
        list.Add(msg);
        if (list.Count > HistorySize)
            list.RemoveAt(0);
        if (MessageKept != null) MessageKept(msg);
    }

    /// <summary>
    /// The text of a world or clan message with its sender's name and badges.
    /// </summary>
    static string Pack(TalkMessage msg)
    {
        return Json.Serialize(new Dictionary<string, object>
        {
            { "name", msg.rolename },
            { "gender", msg.gender },
            { "vip", msg.vip },
            { "monthcard", msg.monthcard },
            { "icon", msg.icon },
            { "rank", msg.rank },
            { "clan", msg.clanRank },
            { "text", msg.content }
        });
    }

    /// <summary>
    /// A received world or clan message; a text not packed (sent by the server itself) is shown
    /// as it is.
    /// </summary>
    static TalkMessage Unpack(int roleid, string content, TalkChannel channel)
    {
        TalkMessage msg = new TalkMessage { channel = channel, roleid = roleid, content = content, readed = false };
        Dictionary<string, object> packed = Json.Deserialize(content) as Dictionary<string, object>;
        if (packed == null)
            return msg;
        msg.rolename = Field(packed, "name", string.Empty);
        msg.gender = (int)Field(packed, "gender", 1L);
        msg.vip = (int)Field(packed, "vip", 0L);
        msg.monthcard = (int)Field(packed, "monthcard", 0L);
        msg.icon = (int)Field(packed, "icon", -1L);
        msg.rank = (int)Field(packed, "rank", 1L);
        msg.clanRank = (int)Field(packed, "clan", 0L);
        msg.content = Field(packed, "text", string.Empty);
        return msg;
    }

    static T Field<T>(Dictionary<string, object> packed, string key, T missing)
    {
        object value;
        return packed.TryGetValue(key, out value) && value is T ? (T)value : missing;
    }
}
