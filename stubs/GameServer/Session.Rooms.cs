// Plain stand-in of the game's servers: a client's requests about lines, rooms, kick votes and qualifying teams.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.room;

namespace GameServer
{
    public partial class StandInServer
    {
        /// <summary>The lines, rooms and qualifying teams of all roles.</summary>
        public readonly Lobby lobby;
    }

    /// <summary>
    /// Answers the room and match requests of a role in the game from StandInServer.lobby and
    /// forwards what they change to the other roles concerned: each member of a room hears of a
    /// player who comes, leaves, gets ready, changes side or is put out, of new settings and a new
    /// owner; an invitation goes to the invited role and its refusal back; a started room sends
    /// each member ScLoginRoom for the room server (the room-port setting) with a token of its own.
    /// </summary>
    public partial class Session
    {
        Lobby Lobby { get { return server.lobby; } }

        /// <summary>Handles p when it is a room or match request; false for any other.</summary>
        bool HandleRooms(xio.Protocol p)
        {
            if (!InGame)
                return false;
            lock (Lobby.sync)
            {
                if (HandleWatch(p))
                    return true;
                switch (p)
                {
                    case CsShowLineStatus _:
                        Send(new ScLineInfo(Lobby.LineLoads()));
                        return true;
                    case CsRoomList list:
                        Send(new ScRoomList(list.lineidx, Lobby.OnLine(list.lineidx).Select(r => r.Status()).ToList()));
                        return true;
                    case CsCreateRoom create:
                        CreateRoom(create.line);
                        return true;
                    case CsJoinRoom join:
                        JoinRoom(join.roomid, Lobby.Find(join.roomid), join.password);
                        return true;
                    case CsJoinFriendRoom join:
                        Room friendRoom = Lobby.RoomOf(join.friendid);
                        JoinRoom(friendRoom == null ? 0 : friendRoom.id, friendRoom, join.password);
                        return true;
                    case CsQuit quit:
                        if (MyRoom(quit.roomid) != null)
                        {
                            LeaveRoom();
                            Send(quit);
                        }
                        return true;
                    case CsChangeRoomInfo change:
                        ChangeRoom(OwnRoom(change.roomid), change.roominfo);
                        return true;
                    case CsRoomPassword password:
                        Room locked = OwnRoom(password.roomid);
                        if (locked != null)
                        {
                            Lobby.SetPassword(locked, password.password);
                            Tell(locked, new ScChangeRoomInfo(locked.info));
                        }
                        return true;
                    case CsSetReadyState ready:
                        SetReady(MyRoom(ready.roomid), ready.ready != 0);
                        return true;
                    case CsChangeSide side:
                        ChangeSide(MyRoom(side.roomid), side.side);
                        return true;
                    case CsEnableInvite enable:
                        Room admin = OwnRoom(enable.roomid);
                        Member helper = admin?.Get(enable.roleid);
                        if (helper != null)
                        {
                            helper.flags = enable.enabled != 0 ? helper.flags | PlayerInfo.INVITEBLE : helper.flags & ~PlayerInfo.INVITEBLE;
                            Tell(admin, new ScSyncPlayerFlag(helper.flags, helper.side, helper.role.id));
                        }
                        return true;
                    case CsKickout kick:
                        Kick(OwnRoom(kick.roomid), kick.kickoutid);
                        return true;
                    case CsInvite invite:
                        Invite(MyRoom(invite.roomid), invite.id);
                        return true;
                    case CsReject reject:
                        server.Forward(reject.inviter, new ScReject(Me.id));
                        return true;
                    case ChatMessageInTeam chat:
                        Room chatRoom = MyRoom(chat.roomid);
                        if (chatRoom != null)
                            Tell(chatRoom, new ChatMessageInTeam(chatRoom.id, Me.id, chat.content));
                        return true;
                    case CsVoteKickout vote:
                        OpenVote(MyRoom(vote.roomid), vote.roomid, vote.kickoutid, vote.reason);
                        return true;
                    case CsVoteKickoutResponse ballot:
                        Room voting = MyRoom(ballot.roomid);
                        if (Lobby.Ballot(voting, Me.id, ballot.response))
                        {
                            Send(new ScVoteKickoutResponse(ballot.response));
                            CountVote(voting);
                        }
                        return true;
                }
                return HandleRank(p);
            }
        }

        /// <summary>The room of that id when the role is in it.</summary>
        Room MyRoom(int roomid)
        {
            Room room = Lobby.RoomOf(Me.id);
            return room != null && room.id == roomid ? room : null;
        }

        /// <summary>The room of that id when the role owns it and it has not started.</summary>
        Room OwnRoom(int roomid)
        {
            Room room = MyRoom(roomid);
            return room != null && room.owner == Me.id && !room.started ? room : null;
        }

        /// <summary>Sends to every member of the room but one.</summary>
        void Tell(Room room, xio.Protocol p, int except = 0)
        {
            foreach (Member m in room.members.ToList())
            {
                if (m.role.id != except)
                    server.Forward(m.role.id, p);
            }
        }

        void CreateRoom(int line)
        {
            LeaveRoom();
            Room room = Lobby.Create(Me, Math.Max(0, Math.Min(line, Lobby.Lines - 1)));
            server.Log("room " + room.id + " created by " + Me.pro.name + " on line " + room.line);
            Send(new ScCreateRoomRes(room.id));
            Send(new ScSyncRoomInfo(room.info, room.owner, room.Players()));
        }

        void JoinRoom(int roomid, Room room, string password)
        {
            int result = Lobby.JoinError(room, Me, password ?? string.Empty);
            if (result == 0)
                LeaveRoom();
            Member me = result == 0 ? Lobby.Join(room, Me) : null;
            server.Log("join room " + roomid + " by " + Me.pro.name + ": " + (result == 0 ? "side " + me.side : "error " + result));
            Send(new ScJoinRoomRes(roomid, result));
            if (result != 0)
                return;
            Tell(room, new ScAddPlayer(me.Info(), Me.id), Me.id);
            Send(new ScSyncRoomInfo(room.info, room.owner, room.Players()));
        }

        /// <summary>Takes the role out of its room, if any.</summary>
        internal void LeaveRoom()
        {
            Room room = Lobby.RoomOf(Me.id);
            if (room == null)
                return;
            server.Log(Me.pro.name + " left room " + room.id);
            Remove(room, Me.id, new ScRemovePlayer(Me.id));
        }

        /// <summary>
        /// Takes a member out of the room: a vote he launched or faces ends, the others are told
        /// (with toOthers) and hear who owns the room now.
        /// </summary>
        void Remove(Room room, int roleid, xio.Protocol toOthers)
        {
            int owner = room.owner;
            if (room.vote != null && (room.vote.kickid == roleid || room.vote.voteid == roleid))
                FinishVote(room, ScVoteKickoutFinal.RES_QUIT);
            Lobby.Leave(roleid);
            PlaceFreed(room);
            Tell(room, toOthers);
            if (room.members.Count > 0 && room.owner != owner)
                Tell(room, new ScOwnerChange(room.owner, room.id));
        }

        /// <summary>New settings from the owner go to every member; refused ones go back to him as they were.</summary>
        void ChangeRoom(Room room, RoomInfo wanted)
        {
            if (room == null)
                return;
            if (Lobby.Change(room, wanted))
                Tell(room, new ScChangeRoomInfo(room.info));
            else
                Send(new ScChangeRoomInfo(room.info));
        }

        /// <summary>
        /// A member's ready state goes to every member. The owner's ready starts the room once it may
        /// (Room.StartError); until then he is told why with ScStartRet.
        /// </summary>
        void SetReady(Room room, bool ready)
        {
            Member me = room?.Get(Me.id);
            if (me == null || room.started)
                return;
            if (room.owner != Me.id)
            {
                me.flags = ready ? me.flags | PlayerInfo.READY : me.flags & ~PlayerInfo.READY;
                Tell(room, new ScSyncPlayerFlag(me.flags, me.side, Me.id));
                return;
            }
            if (!ready)
                return;
            int error = room.StartError();
            if (error != 0)
            {
                Send(new ScStartRet(error));
                return;
            }
            StartRoom(room);
        }

        /// <summary>Each member of a started room gets the room server's address with its own token.</summary>
        void StartRoom(Room room)
        {
            Lobby.Start(room);
            server.Log("room " + room.id + " started: level " + room.info.levelid + ", " + string.Join(", ", room.members.Select(m => m.role.pro.name + " side " + m.side))
                + (room.robots.Count > 0 ? ", robots " + string.Join(", ", room.robots.Select(r => r.robotid + " side " + r.side)) : "")
                + "; room server 127.0.0.1:" + server.RoomPort);
            server.OpenFight(room);
            foreach (Member m in room.members)
                server.Forward(m.role.id, new ScLoginRoom(room.id, "127.0.0.1", server.RoomPort, m.token, room.info.levelid));
            SendWatchersIn(room);
        }

        /// <summary>Moves the role to the other side when it has room for one more; else he gets his side back.</summary>
        void ChangeSide(Room room, int side)
        {
            Member me = room?.Get(Me.id);
            if (me == null || room.started)
                return;
            bool known = side == RoomInfo.SIDE_POLISE || side == RoomInfo.SIDE_TERRIST;
            if (known && room.TwoSided && side != me.side && room.Count(side) < room.info.playerlimits / 2)
            {
                me.side = side;
                server.Log("room " + room.id + ": " + Me.pro.name + " moves to side " + side);
                Tell(room, new ScSyncPlayerFlag(me.flags, me.side, Me.id));
            }
            else
            {
                Send(new ScSyncPlayerFlag(me.flags, me.side, Me.id));
            }
        }

        /// <summary>The owner puts a member out: he is told with ScKickout, the others with CsKickout.</summary>
        void Kick(Room room, int roleid)
        {
            if (room == null || roleid == Me.id || room.Get(roleid) == null)
                return;
            server.Log("room " + room.id + ": " + Me.pro.name + " put out role " + roleid);
            server.Forward(roleid, new ScKickout(room.id));
            Remove(room, roleid, new CsKickout(room.id, roleid));
        }

        /// <summary>
        /// The owner, or a member he let invite, invites a role in the game who is not in the room;
        /// the invitation carries the password. Any other invitation comes back refused.
        /// </summary>
        void Invite(Room room, int roleid)
        {
            Member me = room?.Get(Me.id);
            bool may = me != null && !room.started && (room.owner == Me.id || (me.flags & PlayerInfo.INVITEBLE) != 0) && room.Get(roleid) == null;
            var invitation = may ? new ScInviteInfo(Me.id, Lobby.Basic(Me), room.id, room.info.gamemode, 0, room.password) : null;
            bool sent = may && server.Forward(roleid, invitation);
            server.Log(Me.pro.name + " invites role " + roleid + " to room " + (room == null ? 0 : room.id) + ": " + (sent ? "sent" : "refused"));
            if (!sent)
                Send(new ScReject(roleid));
        }

        void OpenVote(Room room, int roomid, int kickid, int reason)
        {
            int result = Lobby.OpenVote(room, Me.id, kickid, reason);
            Send(new ScVoteKickoutRes(roomid, result));
            if (result != 0)
                return;
            Vote vote = room.vote;
            server.Log("room " + room.id + ": " + Me.pro.name + " opens a vote against role " + kickid + ", " + vote.need + " of " + vote.voters + " needed");
            Tell(room, new ScVoteKickoutInfo(Me.id, kickid, reason, vote.need, Lobby.VoteSeconds));
            vote.timeout = new System.Threading.Timer(_ =>
            {
                lock (Lobby.sync)
                {
                    if (room.vote == vote)
                        FinishVote(room, ScVoteKickoutFinal.RES_TIMEOUT);
                }
            }, null, Lobby.VoteSeconds * 1000, System.Threading.Timeout.Infinite);
            CountVote(room);
        }

        /// <summary>Every member hears the tally; a decided vote ends.</summary>
        void CountVote(Room room)
        {
            Vote vote = room.vote;
            Tell(room, new ScVoteKickoutSync(vote.accepts.Count, vote.rejects.Count));
            if (vote.Result != 0)
                FinishVote(room, vote.Result);
        }

        /// <summary>Every member hears the result; a role voted out is gone from the room for the others.</summary>
        void FinishVote(Room room, int result)
        {
            int kickid = room.vote.kickid;
            server.Log("room " + room.id + ": the vote against role " + kickid + " ends with " + result);
            Tell(room, new ScVoteKickoutFinal(kickid, result));
            Lobby.CloseVote(room, result);
            if (result == ScVoteKickoutFinal.RES_KICK)
                Remove(room, kickid, new ScRemovePlayer(kickid));
        }

        /// <summary>A closed link leaves its room and its team.</summary>
        void LeaveRooms()
        {
            if (account?.role == null)
                return;
            lock (Lobby.sync)
            {
                LeaveRoom();
                LeaveTeam();
                StopWatching(0);
            }
        }
    }
}
