// Plain stand-in of the game's servers: the roles as players see each other (by id, by name, online),
// and what each role keeps of the others (friends, friend requests, blacklist, messages kept for it).
using System.Collections.Generic;
using com.syvanex.friend;

namespace GameServer
{
    public partial class StandInServer
    {
        /// <summary>Held while one session reads or changes what roles keep of each other.</summary>
        internal readonly object social = new object();

        /// <summary>The role of this id; null when no account has it.</summary>
        internal Role RoleById(int roleid)
        {
            lock (accounts)
                foreach (var a in accounts.Values)
                    if (a.role != null && a.role.id == roleid) return a.role;
            return null;
        }

        /// <summary>The role of this name; null when no account has it.</summary>
        internal Role RoleByName(string name)
        {
            lock (accounts)
                foreach (var a in accounts.Values)
                    if (a.role != null && a.role.pro.name == name) return a.role;
            return null;
        }

        /// <summary>The session the role is in the game with; null while it is offline.</summary>
        internal Session Online(int roleid)
        {
            foreach (var s in Snapshot())
                if (s.InGame && s.account.role.id == roleid) return s;
            return null;
        }

        /// <summary>Every session in the game with a role.</summary>
        internal IEnumerable<Session> InGame()
        {
            foreach (var s in Snapshot())
                if (s.InGame) yield return s;
        }

        /// <summary>Sends p to the role when it is in the game; false when it is offline.</summary>
        internal bool Forward(int roleid, xio.Protocol p)
        {
            Session s = Online(roleid);
            if (s == null) return false;
            s.Send(p);
            return true;
        }
    }

    public partial class Role
    {
        /// <summary>The role's friends; a friendship is kept on both roles.</summary>
        public readonly HashSet<int> friends = new HashSet<int>();
        /// <summary>Roles that asked this one to be friends and wait for its answer.</summary>
        public readonly HashSet<int> requests = new HashSet<int>();
        /// <summary>Roles this one blacklisted: nothing they say reaches it.</summary>
        public readonly HashSet<int> blacks = new HashSet<int>();
        /// <summary>What friends said to the role while it was offline, given at its next login.</summary>
        public readonly LinkedList<FriendMessage> offlineMessages = new LinkedList<FriendMessage>();
        /// <summary>CsSetSex.MALE or FEMALE.</summary>
        public int sex = com.syvanex.user.CsSetSex.FEMALE;
    }
}
