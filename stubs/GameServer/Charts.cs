// Plain stand-in of the game's servers: the charts of the roles it holds, ordered by the chart's value.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.chart;
using com.syvanex.data;

namespace GameServer
{
    /// <summary>
    /// One of the charts CsGetChart asks for by its TYPE_ number: it orders roles by its values,
    /// highest first (equal ones by the older role), and makes its replies, a page of the
    /// server-wide chart with the caller's own entry, or the whole chart of a few roles.
    /// </summary>
    public sealed class Chart
    {
        /// <summary>The chart of that type (medals counted by the catalog's medal table); null for an unknown type.</summary>
        public static Chart For(int type, Catalog catalog)
        {
            Func<Role, int[]> medals = r => Medals(r, catalog);
            switch (type)
            {
                case CsGetChart.TYPE_RANK:
                    return Of(r => new[] { r.pro.rank, r.pro.exp },
                        (r, at) => new RoleRankInfo(r.id, r.pro.name, r.pro.rank, at),
                        (pages, index, rows) => new ScRoleRankChart(pages, index, rows), rows => new ScFriendRoleRankChart(rows),
                        (r, at, index) => new ScMyRoleRank(r.pro.rank, at, index));
                case CsGetChart.TYPE_KILL:
                    return Of(r => new[] { r.stat.weekkill },
                        (r, at) => new WeekKillInfo(r.id, r.pro.name, r.stat.weekkill, at),
                        (pages, index, rows) => new ScWeekKillChart(pages, index, rows), rows => new ScFriendWeekKillChart(rows),
                        (r, at, index) => new ScMyWeekKill(r.stat.weekkill, at, index, 0));
                case CsGetChart.TYPE_MEDAL:
                    return Of(medals,
                        (r, at) => { int[] m = medals(r); return new RoleMedalInfo(r.id, r.pro.name, m[0], m[1], m[2], at); },
                        (pages, index, rows) => new ScRoleMedalChart(pages, index, rows), rows => new ScFriendRoleMedalChart(rows),
                        (r, at, index) => { int[] m = medals(r); return new ScMyRoleMedal(m[0], m[1], m[2], at, index); });
                case CsGetChart.TYPE_RESEARCH:
                    return Of(r => new[] { r.research },
                        (r, at) => new RoleResearchInfo(r.id, r.pro.name, r.research, at),
                        (pages, index, rows) => new ScRoleResearchChart(pages, index, rows), rows => new ScFriendRoleResearchChart(rows),
                        (r, at, index) => new ScMyRoleResearch(r.research, at, index));
                case CsGetChart.TYPE_POINT:
                    return Of(r => new[] { r.stat.rankpoint },
                        (r, at) => new RolePointInfo(r.id, r.pro.name, r.stat.rankpoint, at),
                        (pages, index, rows) => new ScRolePointChart(pages, index, rows), rows => new ScFriendRolePointChart(rows),
                        (r, at, index) => new ScMyRolePoint(r.stat.rankpoint, at, index));
                case CsGetChart.TYPE_MATCH:
                    return Of(r => new[] { r.weekpoint },
                        (r, at) => new RoleRaceInfo(r.id, r.pro.name, r.weekpoint, at),
                        (pages, index, rows) => new ScRoleRaceChart(pages, index, rows), rows => new ScFriendRoleRaceChart(rows),
                        (r, at, index) => new ScMyRoleRace(r.weekpoint, at, index));
            }
            return null;
        }

        Func<Role, int[]> keys;
        Func<IEnumerable<KeyValuePair<Role, int>>, int, int, xio.Protocol> page;
        Func<IEnumerable<KeyValuePair<Role, int>>, xio.Protocol> whole;
        Func<Role, int, int, xio.Protocol> mine;

        /// <summary>
        /// A chart of rows of type T: a role's values, its row at a position, the page reply (pages,
        /// page index, rows), the whole-chart reply and the caller's entry (role, position, page index).
        /// </summary>
        static Chart Of<T>(Func<Role, int[]> keys, Func<Role, int, T> row, Func<int, int, LinkedList<T>, xio.Protocol> page,
            Func<LinkedList<T>, xio.Protocol> whole, Func<Role, int, int, xio.Protocol> mine)
        {
            Func<IEnumerable<KeyValuePair<Role, int>>, LinkedList<T>> rows = placed => new LinkedList<T>(placed.Select(p => row(p.Key, p.Value)));
            return new Chart
            {
                keys = keys,
                page = (placed, pages, index) => page(pages, index, rows(placed)),
                whole = placed => whole(rows(placed)),
                mine = mine,
            };
        }

        /// <summary>The role's medals by class, as the client's medal table sorts them: gold, silver, bronze.</summary>
        static int[] Medals(Role role, Catalog catalog)
        {
            var counts = new int[3];
            var table = catalog.Rows<Medal>(typeof(MedalMgr));
            foreach (var pair in role.pro.medals)
            {
                Medal medal = table.FirstOrDefault(m => m.id == pair.Key);
                if (medal != null && medal.levelType >= 1 && medal.levelType <= 3)
                    counts[medal.levelType - 1] += pair.Value;
            }
            return counts;
        }

        /// <summary>The roles in the chart's order.</summary>
        public List<Role> Order(IEnumerable<Role> roles)
        {
            var list = roles.ToList();
            list.Sort((a, b) =>
            {
                int[] x = keys(a), y = keys(b);
                for (int i = 0; i < x.Length; i++)
                    if (x[i] != y[i]) return y[i].CompareTo(x[i]);
                return a.id.CompareTo(b.id);
            });
            return list;
        }

        /// <summary>
        /// The page of this index of the roles in chart order (empty past the last page), then the
        /// caller's own entry with his position and the page holding it.
        /// </summary>
        public IEnumerable<xio.Protocol> Page(List<Role> ordered, Role caller, int index, int size)
        {
            int pages = (ordered.Count + size - 1) / size;
            var placed = ordered.Skip(index * size).Take(size).Select((r, i) => new KeyValuePair<Role, int>(r, index * size + i + 1));
            int position = ordered.IndexOf(caller) + 1;
            return new[] { page(placed, pages, index), mine(caller, position, (position - 1) / size) };
        }

        /// <summary>The whole chart of these roles, placed among themselves.</summary>
        public xio.Protocol Whole(IEnumerable<Role> roles)
        {
            return whole(Order(roles).Select((r, i) => new KeyValuePair<Role, int>(r, i + 1)));
        }
    }
}
