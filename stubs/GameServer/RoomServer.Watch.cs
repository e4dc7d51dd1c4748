// Plain stand-in of the game's servers: watchers of a fight on the room server.
using System.Collections.Generic;
using System.Linq;
using com.syvanex.fight;
using com.syvanex.gclient;
using com.syvanex.io;

namespace GameServer
{
    /// <summary>
    /// A fight's watchers: roles the game server let watch it (Admit), who log in with their own
    /// token. A watcher is shown the fight as it is (the round, everyone alive, the bomb) and from
    /// then on everything its players are told, their moves too (over his room link), but for the
    /// prepare step of a spawn; with no fighter of his own he is told to wait (ScWaitRelive 0),
    /// which brings up the view of the players the seeker camera follows. He leaves with RoleQuit;
    /// at the end he gets the fight's result from the game server, as its players do (his own part
    /// nothing).
    /// </summary>
    public partial class Fight
    {
        class Watcher
        {
            public int roleid;
            public string name;
            public Octets token;
            public RoomLink link;
        }

        readonly List<Watcher> watchers = new List<Watcher>();

        /// <summary>The game server lets a role watch the fight with this token.</summary>
        public void Admit(int roleid, string name, Octets token)
        {
            watchers.RemoveAll(w => w.roleid == roleid && w.link == null);
            watchers.Add(new Watcher { roleid = roleid, name = name, token = token });
        }

        bool Watches(int roleid, Octets token) => stage != Stage.Over && watchers.Any(w => w.roleid == roleid && w.link == null && w.token.Equals(token));

        Watcher WatcherOf(RoomLink link) => watchers.FirstOrDefault(w => w.link == link);

        /// <summary>A watcher's login: he is shown the fight as it is; false when the role is no watcher waiting to log in.</summary>
        bool WatchLogin(RoomLink link, int roleid)
        {
            Watcher w = watchers.FirstOrDefault(x => x.roleid == roleid && x.link == null);
            if (w == null || stage == Stage.Over)
                return false;
            w.link = link;
            link.Send(new ScLoginRet(ScLoginRet.JOIN_SUCCESS));
            link.Send(new ScRoundPrepare(roundTime));
            Log(w.name + " watches");
            if (stage != Stage.Running)
                return true;
            ShowRound(link);
            link.Send(new ScWaitRelive(0));
            return true;
        }

        /// <summary>The round starts: the watchers there have the players to look at.</summary>
        void WatchStart()
        {
            foreach (Watcher w in watchers.Where(w => w.link != null))
                w.link.Send(new ScWaitRelive(0));
        }

        /// <summary>What the players are told the watchers are told too, but for a spawn's prepare step.</summary>
        void See(xio.Protocol p)
        {
            if (p is ScBornPrepare)
                return;
            foreach (Watcher w in watchers.Where(w => w.link != null).ToList())
                w.link.Send(p);
        }

        /// <summary>A message of a watcher's link: he may ping and leave; true when the link is a watcher's.</summary>
        bool Watching(RoomLink link, xio.Protocol p)
        {
            Watcher w = WatcherOf(link);
            if (w == null)
                return false;
            switch (p)
            {
                case RoleQuit quit when quit.roleid == w.roleid:
                    watchers.Remove(w);
                    link.Send(new RoleQuit(w.roleid));
                    Log(w.name + " stops watching");
                    break;
                case com.syvanex.generial.CsPing _:
                    link.Send(new com.syvanex.generial.ScPing(server.Now));
                    break;
            }
            return true;
        }

        /// <summary>A watcher's link closed: he watches no more; true when the link was a watcher's.</summary>
        bool WatcherDropped(RoomLink link)
        {
            Watcher w = WatcherOf(link);
            if (w == null)
                return false;
            watchers.Remove(w);
            Log(w.name + "'s watching link dropped");
            return true;
        }

        /// <summary>The fight's result goes to its watchers as it goes to its players, with a part of their own that is nothing.</summary>
        void WatchEnd(ScFightResult result)
        {
            foreach (Watcher w in watchers.ToList())
            {
                server.Forward(w.roleid, new ScSelfFightDetail(0, 0, 0, 0, 0, 0, 0, new Dictionary<int, int>(), 0, 0));
                server.Forward(w.roleid, result);
            }
        }
    }
}
