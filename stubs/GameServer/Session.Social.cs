// Plain stand-in of the game's servers: friends, the blacklist, chat, looking at a role's profile and
// changing one's own, between the roles logged in.
using System.Collections.Generic;
using com.syvanex.chat;
using com.syvanex.friend;
using com.syvanex.user;

namespace GameServer
{
    /// <summary>
    /// A friend request is kept on the role asked and forwarded to it when it is in the game; the
    /// answer makes both roles friends (or is forwarded as a refusal). Blacklisting a role ends the
    /// friendship on both sides and stops its messages. World chat goes to every role in the game,
    /// a private message to its target only; one to an offline friend waits for its next login.
    /// </summary>
    public partial class Session
    {
        Role Me => account.role;

        /// <summary>Answers the social requests; false for any other protocol.</summary>
        bool HandleSocial(xio.Protocol p)
        {
            if (!InGame) return false;
            lock (server.social)
            {
                switch (p)
                {
                    case Request request:
                        AskFriend(server.RoleById(request.targetid));
                        return true;
                    case RequestByName request:
                        AskFriend(server.RoleByName(request.name));
                        return true;
                    case CsRequestConfirmed confirmed:
                        Befriend(confirmed.targetid);
                        return true;
                    case CsRequestRefused refused:
                        if (Me.requests.Remove(refused.targetid))
                            server.Forward(refused.targetid, new ScRequestRefused(Me.id, Me.pro));
                        return true;
                    case AddBlackList black:
                        Blacklist(server.RoleById(black.roleid));
                        return true;
                    case RemoveBlackList remove:
                        if (Me.blacks.Remove(remove.roleid))
                            Send(new RemoveBlackList(remove.roleid));
                        return true;
                    case ChatMessage chat:
                        server.Log("world chat of role " + Me.id + ": " + chat.content);
                        foreach (Session s in server.InGame())
                            if (!s.Me.blacks.Contains(Me.id))
                                s.Send(new ChatMessage(Me.id, chat.content));
                        return true;
                    case PrivateMessage message:
                        Whisper(server.RoleById(message.roleid), message.content);
                        return true;
                    case CsGetRoleInfo get:
                        ShowRole(server.RoleById(get.roleid));
                        return true;
                    case CsChangeName rename:
                        Rename(rename.rolename == null ? "" : rename.rolename.Trim());
                        return true;
                    case CsSetSex sex:
                        Me.sex = sex.sex;
                        server.Log("role " + Me.id + " sets sex " + sex.sex);
                        Send(new ScSetSex(Me.id, Me.sex));
                        return true;
                    case ChangeIcon icon:
                        if (icon.iconid > 0)
                            Me.pro.iconid = icon.iconid;
                        server.Log("role " + Me.id + " sets head " + Me.pro.iconid);
                        Send(new ChangeIcon(Me.pro.iconid));
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// What a role logging in is told of the others: its friends with who is online, its
        /// blacklist, the requests waiting and what friends said meanwhile; its friends in the game
        /// learn it is online.
        /// </summary>
        void SendSocialState()
        {
            lock (server.social)
            {
                Send(new ScSetSex(Me.id, Me.sex));
                Send(FriendList(Me));
                var requests = new Dictionary<int, Property>();
                foreach (int id in Me.requests)
                    requests[id] = server.RoleById(id).pro;
                if (requests.Count > 0)
                    Send(new ScRequestList(requests));
                if (Me.offlineMessages.Count > 0)
                {
                    Send(new ScOfflineFriendMessage(new LinkedList<FriendMessage>(Me.offlineMessages)));
                    Me.offlineMessages.Clear();
                }
                TellFriends(ScFriendStatus.ONLINE);
            }
        }

        /// <summary>Each friend in the game learns the role is now online or offline.</summary>
        void TellFriends(int status)
        {
            foreach (int id in Me.friends)
                server.Forward(id, new ScFriendStatus(Me.id, status));
        }

        /// <summary>The role's friends and blacklist, with which friends are in the game.</summary>
        ScFriendList FriendList(Role role)
        {
            var friends = new Dictionary<int, Property>();
            var online = new LinkedList<int>();
            foreach (int id in role.friends)
            {
                friends[id] = server.RoleById(id).pro;
                if (server.Online(id) != null) online.AddLast(id);
            }
            var blacks = new Dictionary<int, Property>();
            foreach (int id in role.blacks)
                blacks[id] = server.RoleById(id).pro;
            return new ScFriendList(friends, blacks, online, new Dictionary<int, FightInfo>());
        }

        void AskFriend(Role target)
        {
            int error = target == null || target == Me ? ScRequestRet.ERR_NOSUCH_USER
                : Me.friends.Contains(target.id) ? ScRequestRet.ERR_ALREADY_FRIEND
                : target.blacks.Contains(Me.id) ? ScRequestRet.ERR_BLACKLIST
                : target.requests.Contains(Me.id) ? ScRequestRet.ERR_ALREADY_ASKED
                : ScRequestRet.ERR_SUCCESS;
            server.Log("friend request of role " + Me.id + ": " + error);
            Send(new ScRequestRet(error));
            if (error != ScRequestRet.ERR_SUCCESS) return;
            target.requests.Add(Me.id);
            server.Forward(target.id, new ScRequest(Me.id, Me.pro));
        }

        /// <summary>Accepts the request of that role: both are friends and both are told.</summary>
        void Befriend(int roleid)
        {
            Role other = server.RoleById(roleid);
            if (other == null || !Me.requests.Remove(roleid)) return;
            other.requests.Remove(Me.id);
            server.Log("roles " + Me.id + " and " + other.id + " are friends");
            Me.friends.Add(other.id);
            other.friends.Add(Me.id);
            int status = server.Online(other.id) != null ? ScFriendStatus.ONLINE : ScFriendStatus.OFFLINE;
            Send(new ScRequestConfirmed(other.id, other.pro, status, new FightInfo()));
            server.Forward(other.id, new ScRequestConfirmed(Me.id, Me.pro, ScFriendStatus.ONLINE, new FightInfo()));
        }

        /// <summary>
        /// Blacklists that role: the friendship and requests between the two end, the blacklist
        /// shows it, and a former friend gets his friend list without this role.
        /// </summary>
        void Blacklist(Role other)
        {
            if (other == null || other == Me) return;
            server.Log("role " + Me.id + " blacklists " + other.id);
            Me.blacks.Add(other.id);
            Me.friends.Remove(other.id);
            Me.requests.Remove(other.id);
            other.requests.Remove(Me.id);
            Send(new AddBlackList(other.id));
            Send(new AddedBlackList(other.id, other.pro));
            if (other.friends.Remove(Me.id))
                server.Forward(other.id, FriendList(other));
        }

        /// <summary>
        /// A private message reaches its target unless he blacklisted the sender; to a friend
        /// offline it waits for his next login.
        /// </summary>
        void Whisper(Role target, string content)
        {
            if (target == null || target.blacks.Contains(Me.id)) return;
            server.Log("private message of role " + Me.id + " to " + target.id + ": " + content);
            var message = new PrivateMessage(content, Me.id, Me.pro.name, Me.pro.vipstatus, Me.pro.monthcard, Me.pro.iconid, Me.pro.rank);
            if (!server.Forward(target.id, message) && target.friends.Contains(Me.id))
                target.offlineMessages.AddLast(new FriendMessage(Me.id, Role.UnixNow(), content));
        }

        /// <summary>The profile of that role; an unknown role is refused.</summary>
        void ShowRole(Role role)
        {
            if (role == null)
            {
                Send(new com.syvanex.user.ErrorType());
                return;
            }
            Property pro = role.pro;
            ScFightStat stat = role.stat;
            server.Log("role info of " + pro.name + " to " + Me.pro.name);
            Send(new ScGetRoleInfo(role.id, pro.rank, pro.name, pro.iconid, pro.teamname, pro.medals, pro.vipstatus,
                pro.monthcard, stat.killnum, stat.headshots, stat.killrate, stat.ranknum, stat.rankwin, stat.rankpoint, new List<com.syvanex.equip.Equip>()));
        }

        /// <summary>
        /// A new name as role creation takes one: not empty, at most 20 characters, no other role's;
        /// paid for with the rename card's shop price.
        /// </summary>
        void Rename(string name)
        {
            Cost price = Cost.Of(Catalog.ShopOf(GameData.ITEM_RENAME_ID), 1);
            int result = name.Length == 0 || name.Length > 20 ? ScChangeName.ERR_WRONGNAME
                : server.RoleByName(name) != null ? ScChangeName.ERR_DUPLICATENAME
                : !Me.CanPay(price) ? ScChangeName.ERR_NOMONEY
                : ScChangeName.ERR_SUCCESS;
            if (result == ScChangeName.ERR_SUCCESS)
            {
                lock (Me) Me.Pay(price);
                SendPurses(Me);
                Me.pro.name = name;
            }
            server.Log("rename role " + Me.id + " to '" + name + "': " + result);
            Send(new ScChangeName(result, result == ScChangeName.ERR_SUCCESS ? name : ""));
        }
    }
}
