// Plain stand-in of the game's servers: roles watching a room's fight.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.fight;
using com.syvanex.io;

namespace GameServer
{
    /// <summary>
    /// A room's watchers and the roles waiting for a place to watch it, in the order they came,
    /// and the watchers ready to watch its fight.
    /// </summary>
    public class RoomWatch
    {
        public readonly List<Role> watchers = new List<Role>();
        public readonly List<Role> waiting = new List<Role>();
        public readonly HashSet<int> ready = new HashSet<int>();
    }

    public partial class StandInServer
    {
        /// <summary>The watchers of the rooms, by room id, read and changed under the lobby's sync.</summary>
        internal readonly Dictionary<int, RoomWatch> watches = new Dictionary<int, RoomWatch>();
    }

    /// <summary>
    /// Watching a room (CsWatchRoom): a room takes as many watchers as it has player places left
    /// free (its player limit less its players and robots); past them a role waits for a place
    /// (ScWaitWatchInfo, the waiting list at most the player limit long, else ERROR_FULL) and gets
    /// in, first come first in, as a place frees. A watcher sees the room (ScSyncRoomInfo, and the
    /// watchers' count ScWatchRoomSyncInfo); once he is ready (CsWatchReady) he is sent to the room
    /// server with a token of his own (ScLoginRoom) when its fight runs, or as it starts. He stops
    /// with CsQuitWatchRoom or CsQuit, a waiting role with CsCancelWaitWatch.
    /// </summary>
    public partial class Session
    {
        /// <summary>Handles p when it is a request about watching (a watcher's CsQuit too); false for any other. Callers hold the lobby's sync.</summary>
        bool HandleWatch(xio.Protocol p)
        {
            switch (p)
            {
                case CsWatchRoom watch:
                    Watch(Lobby.Find(watch.roomid), watch.roomid, watch.password ?? string.Empty);
                    return true;
                case CsWatchReady ready:
                    WatchReady(ready.roomid, ready.ready != 0);
                    return true;
                case CsCancelWaitWatch cancel:
                    RoomWatch waited = Watched(cancel.roomid);
                    if (waited != null && waited.waiting.Remove(Me))
                        TellWaiting(server, cancel.roomid, waited);
                    Send(new ScCancelWaitWatch());
                    return true;
                case CsQuitWatchRoom quit:
                    StopWatching(quit.roomid);
                    return true;
                case CsQuit quit when Watched(quit.roomid)?.watchers.Contains(Me) == true:
                    StopWatching(quit.roomid);
                    Send(quit);
                    return true;
            }
            return false;
        }

        RoomWatch Watched(int roomid)
        {
            RoomWatch watch;
            server.watches.TryGetValue(roomid, out watch);
            return watch;
        }

        /// <summary>Player places of the room left free for watchers.</summary>
        static int Places(Room room) => Math.Max(0, room.info.playerlimits - room.members.Count - room.robots.Count);

        void Watch(Room room, int roomid, string password)
        {
            int error = room == null || room.rankType >= 0 || room.Get(Me.id) != null ? ScWatchRoomRes.ERROR_NOROOM
                : room.password.Length > 0 && room.password != password ? ScWatchRoomRes.ERROR_PASSWORD : 0;
            RoomWatch watch = error == 0 ? Watched(roomid) ?? (server.watches[roomid] = new RoomWatch()) : null;
            if (watch != null && watch.watchers.Count >= Places(room) && watch.waiting.Count >= room.info.playerlimits)
                error = ScWatchRoomRes.ERROR_FULL;
            if (error != 0)
            {
                server.Log("watch room " + roomid + " by " + Me.pro.name + ": error " + error);
                Send(new ScWatchRoomRes(roomid, error));
                return;
            }
            LeaveRoom();
            StopWatching(0);
            if (watch.watchers.Count < Places(room))
            {
                Admit(room, watch, this);
                return;
            }
            watch.waiting.Add(Me);
            server.Log(Me.pro.name + " waits to watch room " + roomid + ", " + watch.waiting.Count + " waiting");
            TellWaiting(server, roomid, watch);
        }

        /// <summary>Each role waiting hears how many wait, his place and the VIPs before him.</summary>
        static void TellWaiting(StandInServer server, int roomid, RoomWatch watch)
        {
            for (int i = 0; i < watch.waiting.Count; i++)
                server.Forward(watch.waiting[i].id, new ScWaitWatchInfo(roomid, watch.waiting.Count, i + 1, watch.waiting.Take(i).Count(r => r.pro.vipstatus > 0)));
        }

        /// <summary>The role watches the room: he sees it, and everyone there hears how many watch.</summary>
        static void Admit(Room room, RoomWatch watch, Session s)
        {
            watch.waiting.Remove(s.Me);
            watch.watchers.Add(s.Me);
            s.server.Log(s.Me.pro.name + " watches room " + room.id);
            s.Send(new ScWatchRoomRes(room.id, 0));
            s.Send(new ScSyncRoomInfo(room.info, room.owner, room.Players()));
            s.Send(new ScWatchReady(room.id, 0));
            TellWatchers(s.server, room, watch);
        }

        static void TellWatchers(StandInServer server, Room room, RoomWatch watch)
        {
            var count = new ScWatchRoomSyncInfo(room.id, watch.watchers.Count, Places(room));
            foreach (int roleid in watch.watchers.Select(r => r.id).Concat(room.members.Select(m => m.role.id)).ToList())
                server.Forward(roleid, count);
        }

        /// <summary>A watcher ready to watch goes to the room server if its fight runs.</summary>
        void WatchReady(int roomid, bool ready)
        {
            RoomWatch watch = Watched(roomid);
            if (watch == null || !watch.watchers.Contains(Me))
                return;
            if (ready) watch.ready.Add(Me.id); else watch.ready.Remove(Me.id);
            Send(new ScWatchReady(roomid, ready ? 1 : 0));
            Fight fight;
            if (ready && server.fights.TryGetValue(roomid, out fight))
                SendToWatch(server, fight, Me);
        }

        /// <summary>The room started: its ready watchers are sent to watch its fight.</summary>
        void SendWatchersIn(Room room)
        {
            RoomWatch watch = Watched(room.id);
            Fight fight;
            if (watch != null && server.fights.TryGetValue(room.id, out fight))
                foreach (Role role in watch.watchers.Where(r => watch.ready.Contains(r.id)).ToList())
                    SendToWatch(server, fight, role);
        }

        static void SendToWatch(StandInServer server, Fight fight, Role role)
        {
            var bytes = new byte[16];
            new Random().NextBytes(bytes);
            var token = new Octets(bytes);
            fight.Admit(role.id, role.pro.name, token);
            server.Forward(role.id, new ScLoginRoom(fight.room.id, "127.0.0.1", server.RoomPort, token, fight.room.info.levelid));
        }

        /// <summary>
        /// The role stops watching (or waiting for) the room, 0 any room; a place freed goes to the
        /// first role waiting, if the room still has one for him.
        /// </summary>
        internal void StopWatching(int roomid)
        {
            foreach (var pair in server.watches.Where(w => roomid == 0 || w.Key == roomid).ToList())
            {
                RoomWatch watch = pair.Value;
                bool watched = watch.watchers.Remove(Me);
                bool waited = watch.waiting.Remove(Me);
                watch.ready.Remove(Me.id);
                if (watched || waited)
                    server.Log(Me.pro.name + " stops watching room " + pair.Key);
                Room room = Lobby.Find(pair.Key);
                if (room == null)
                {
                    server.watches.Remove(pair.Key);
                    continue;
                }
                if (watched)
                    TellWatchers(server, room, watch);
                AdmitWaiting(server, room, watch);
            }
        }

        /// <summary>The roles waiting get in while the room has places for them.</summary>
        static void AdmitWaiting(StandInServer server, Room room, RoomWatch watch)
        {
            while (watch.waiting.Count > 0 && watch.watchers.Count < Places(room))
            {
                Session next = server.Online(watch.waiting[0].id);
                if (next == null)
                    watch.waiting.RemoveAt(0);
                else
                    Admit(room, watch, next);
            }
            TellWaiting(server, room.id, watch);
        }

        /// <summary>A player left the room: the place he freed may let a waiting role watch.</summary>
        void PlaceFreed(Room room)
        {
            RoomWatch watch = Watched(room.id);
            if (watch != null)
                AdmitWaiting(server, room, watch);
        }
    }
}
