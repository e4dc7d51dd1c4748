// Plain stand-in of the game's servers: a client's requests about its qualifying team and the match queue.
using System;
using System.Linq;
using com.syvanex.fight;

namespace GameServer
{
    /// <summary>
    /// The qualifying team of a role: made when it first queues or invites, joined by accepting an
    /// invitation, led by its first member. A queued team is matched (Lobby.Match) into a started
    /// room whose members get ScSyncRankRoomInfo and then ScLoginRoom.
    /// </summary>
    public partial class Session
    {
        /// <summary>Handles p when it is a qualifying request; false for any other. Called holding Lobby.sync.</summary>
        bool HandleRank(xio.Protocol p)
        {
            RankTeam team = Lobby.TeamOf(Me.id);
            bool leads = team != null && team.members[0].id == Me.id;
            switch (p)
            {
                case CsRankInfo _:
                    var queued = Lobby.teams.Where(t => t.queued != null).ToList();
                    int fighting = Lobby.rooms.Values.Where(r => r.rankType >= 0).Sum(r => r.members.Count);
                    int waited = queued.Count == 0 ? 0 : (int)queued.Average(t => (DateTime.UtcNow - t.queued.Value).TotalSeconds);
                    Send(new ScRankInfo(queued.Sum(t => t.members.Count), fighting, waited));
                    return true;
                case CsRankReady ready:
                    if (ready.ready == CsRankReady.READY)
                        Queue(ready.ranktype);
                    else if (leads && team.queued != null)
                    {
                        team.queued = null;
                        TellTeam(team, new ScRankReady(team.type, CsRankReady.CANCEL_READY, 0));
                    }
                    return true;
                case CsRankQuit _:
                    LeaveTeam();
                    return true;
                case CsRankInvite invite:
                    RankInvite(invite.inviteeid, invite.ranktype);
                    return true;
                case CsRankInviteResp resp:
                    server.Forward(resp.inviterid, new ScRankInviteResp(resp.retcode, Me.id));
                    if (resp.retcode == CsRankInviteResp.ACCEPT)
                        JoinTeam(Lobby.TeamOf(resp.inviterid));
                    return true;
                case RankKickout kick:
                    if (leads && kick.kickoutid != Me.id && team.members.Any(r => r.id == kick.kickoutid))
                    {
                        Lobby.LeaveTeam(kick.kickoutid);
                        server.Forward(kick.kickoutid, new ScRankDismiss());
                        TellTeam(team, kick);
                    }
                    return true;
                case RankEnableInvite enable:
                    if (leads && team.members.Any(r => r.id == enable.roleid))
                    {
                        if (enable.enabled != 0) team.inviters.Add(enable.roleid);
                        else team.inviters.Remove(enable.roleid);
                        TellTeam(team, enable);
                    }
                    return true;
            }
            return false;
        }

        void TellTeam(RankTeam team, xio.Protocol p)
        {
            foreach (Role role in team.members.ToList())
                server.Forward(role.id, p);
        }

        /// <summary>The role's team, a new one sent to him when he had none.</summary>
        RankTeam MyTeam(int type)
        {
            bool created;
            RankTeam team = Lobby.Team(Me, type, out created);
            if (created)
                Send(new ScRankTeamInfo(team.type, team.Players()));
            return team;
        }

        /// <summary>The leader queues his team for a kind of match; the queue then matches what it can.</summary>
        void Queue(int type)
        {
            RankTeam team = MyTeam(type);
            if (team.members[0].id != Me.id || Lobby.RoomOf(Me.id) != null)
            {
                Send(new ScRankReady(type, CsRankReady.CANCEL_READY, 0));
                return;
            }
            team.type = type;
            team.queued = DateTime.UtcNow;
            server.Log("team of " + Me.pro.name + " (" + team.members.Count + ") queues for match type " + type);
            TellTeam(team, new ScRankReady(type, CsRankReady.READY, 0));
            for (Room room = Lobby.Match(); room != null; room = Lobby.Match())
            {
                Tell(room, new ScSyncRankRoomInfo(room.id, room.info, room.Players()));
                StartRoom(room);
            }
        }

        /// <summary>
        /// The leader, or a member he let invite, invites a role in the game who is in no team to a
        /// team with a free place; any other invitation comes back declined.
        /// </summary>
        void RankInvite(int roleid, int type)
        {
            RankTeam team = MyTeam(type);
            bool may = (team.members[0].id == Me.id || team.inviters.Contains(Me.id)) && team.members.Count < Lobby.TeamLimit
                && team.queued == null && Lobby.TeamOf(roleid) == null;
            bool sent = may && server.Forward(roleid, new ScRankInvite(Me.id, team.type, Lobby.Basic(Me)));
            if (!sent)
                Send(new ScRankInviteResp(CsRankInviteResp.REJECT, roleid));
        }

        /// <summary>The role accepted: he leaves his team for the inviter's, if it still has a place.</summary>
        void JoinTeam(RankTeam team)
        {
            if (team == null || team.members.Count >= Lobby.TeamLimit || team.queued != null || team.members.Any(r => r.id == Me.id))
                return;
            LeaveTeam();
            team.members.Add(Me);
            Send(new ScRankTeamInfo(team.type, team.Players()));
            var me = team.Players().Last();
            foreach (Role role in team.members.Where(r => r.id != Me.id))
                server.Forward(role.id, new ScRankAddPlayer(me));
        }

        /// <summary>Takes the role out of its team; the others hear it, and a queued team leaves the queue.</summary>
        void LeaveTeam()
        {
            RankTeam team = Lobby.TeamOf(Me.id);
            bool wasQueued = team?.queued != null;
            if (Lobby.LeaveTeam(Me.id) == null)
                return;
            TellTeam(team, new ScRankQuit(Me.id));
            if (wasQueued)
                TellTeam(team, new ScRankReady(team.type, CsRankReady.CANCEL_READY, 0));
        }
    }
}
