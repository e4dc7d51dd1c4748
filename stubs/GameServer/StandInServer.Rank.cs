// Plain stand-in of the game's servers: what the charts rank of each role, and the console's ways to change it.
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.user;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The fight statistics sent as ScFightStat: kills of the week, ranked matches and their points.</summary>
        public ScFightStat stat = new ScFightStat();
        /// <summary>Researches done, and match points of the week.</summary>
        public int research, weekpoint;
    }

    public partial class StandInServer
    {
        /// <summary>Every role held, logged in or not.</summary>
        internal List<Role> Roles()
        {
            lock (accounts) return accounts.Values.Where(a => a.role != null).Select(a => a.role).ToList();
        }

        /// <summary>
        /// A console line acting on one role by its name: "exp NAME N" adds experience, the role rising
        /// a level for each rank of the client's table whose exp it reaches; "medal NAME ID" awards a
        /// medal of the client's medal table; "points NAME N" sets its ranked-match points. A logged-in
        /// role gets the change synced. False when the line is none of these.
        /// </summary>
        public bool RoleCommand(string line)
        {
            string[] words = line.Trim().Split(' ');
            int n;
            if (words.Length < 3 || !int.TryParse(words[words.Length - 1], out n) || !new[] { "exp", "medal", "points" }.Contains(words[0]))
                return false;
            string name = string.Join(" ", words, 1, words.Length - 2);
            Role role = RoleByName(name);
            if (role == null)
            {
                Log("no role " + name);
                return true;
            }
            Session session = Online(role.id);
            switch (words[0])
            {
                case "exp":
                    GiveExp(role, n);
                    break;
                case "medal":
                    if (!catalog.Rows<Medal>(typeof(MedalMgr)).Any(m => m.id == n))
                    {
                        Log("no medal " + n);
                        return true;
                    }
                    int count;
                    role.pro.medals.TryGetValue(n, out count);
                    role.pro.medals[n] = count + 1;
                    session?.Send(new AddMedal(n));
                    break;
                case "points":
                    role.stat.rankpoint = n;
                    session?.Send(role.stat);
                    break;
            }
            Log(name + ": rank " + role.pro.rank + ", exp " + role.pro.exp + ", medals " + role.pro.medals.Values.Sum() + ", points " + role.stat.rankpoint);
            return true;
        }

        /// <summary>Adds the experience; a logged-in role gets its talent points and its profile (a level reached shows) synced.</summary>
        internal void GiveExp(Role role, int exp)
        {
            AddExp(role, exp);
            Session session = Online(role.id);
            session?.SendTalentPoints();
            session?.Send(new ScUserInfo(role.id, role.pro));
        }

        /// <summary>Experience beyond the next rank's exp is a level up, the rest carries over; at the last rank it adds up.</summary>
        internal void AddExp(Role role, int exp)
        {
            var ranks = catalog.Rows<Rank>(typeof(RankMgr));
            role.pro.exp += exp;
            Rank next;
            while ((next = ranks.FirstOrDefault(r => r.id == role.pro.rank + 1)) != null && role.pro.exp >= next.exp)
            {
                role.pro.exp -= next.exp;
                role.pro.rank++;
            }
        }
    }
}
