// Plain stand-in of the game's servers: what a fight's end gives each member who fought it.
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.item;
using com.syvanex.user;
using PackageItem = com.syvanex.item.Item;

namespace GameServer
{
    public partial class Fight
    {
        /// <summary>
        /// A member's result, by the game server's own terms (no table of the client holds them):
        /// - experience: 10 for each point of his score, and 50 for a win of his side (of his own in
        ///   free-for-all), 20 else; gold (money): twice that;
        /// - the VIP row of his VIP level and his running cards' Card rows add their exp and gold
        ///   percents of these as his VIP bonus (vipexp, vipmoney);
        /// - each item he fought with (his loadout in the fight) loses 10 durability and 10 more for
        ///   each of his deaths (down to none), worn as the console's "wear" wears it; the repair
        ///   cost is what repairing them costs by their rows;
        /// - his record (role.stat) counts his kills and head shots, and a room fight or a ranked
        ///   match (and its win); a ranked match gives 20 points for a win and 5 else, a qualifying one
        ///   to his ranked points, a team match to the team chart's week points.
        /// He is credited and told his result, then the fight's (result), then synced: experience as
        /// the console's "exp" gives it, after the fight's result, which the client keeps for its
        /// lobby (where a level reached shows). The role keeps the result and the items he fought
        /// with for the reward dialog's double reward and repair (Session.Inventory).
        /// </summary>
        void Credit(Fighter m, bool won, ScFightResult result)
        {
            Role role = m.role;
            int exp = 10 * m.record.score + (won ? 50 : 20), money = 2 * exp;
            var bonuses = server.catalog.Rows<VIP>(typeof(VIPMgr)).Where(v => v.vipLevel == role.pro.vipstatus).Select(v => new[] { v.exp, v.gold })
                .Concat(server.catalog.Rows<Card>(typeof(CardMgr)).Where(c => role.cardEnds.ContainsKey(c.id) && role.cardEnds[c.id] > Role.UnixNow()).Select(c => new[] { c.addExp, c.addGold })).ToList();
            int vipexp = exp * bonuses.Sum(b => b[0]) / 100, vipmoney = money * bonuses.Sum(b => b[1]) / 100, wear = 10 * (1 + m.record.deads);
            LinkedList<PackageItem> worn;
            Dictionary<int, int> loss, costs;
            ScSelfFightDetail detail;
            lock (role)
            {
                role.Earn(new Cost(0, 0, money + vipmoney));
                var before = role.package.Values.ToDictionary(item => item.id, item => item.duration);
                worn = role.Wear(m.equips.Values, wear);
                loss = worn.ToDictionary(item => item.id, item => before[item.id] - item.duration);
                costs = worn.ToDictionary(item => item.id, item => Session.RepairCost(server.catalog, role, item.id));
                ScFightStat stat = role.stat;
                stat.killnum += m.record.kills;
                stat.weekkill += m.record.kills;
                stat.headshots += m.record.headshots;
                int points = won ? 20 : 5;
                if (room.rankType < 0)
                    stat.roomnum++;
                else
                    stat.ranknum++;
                if (room.rankType >= 0 && won)
                    stat.rankwin++;
                if (room.rankType == eRankType.Qualifying)
                    stat.rankpoint += points;
                if (room.rankType == eRankType.Match)
                    role.weekpoint += points;
                role.lastFightItems = m.equips.Values.ToList();
                role.lastFight = detail = new ScSelfFightDetail(exp, 0, vipexp, money, vipmoney, 0, 0, loss, costs.Values.Sum(), m.record.score);
            }
            server.Forward(m.roleid, detail);
            server.Forward(m.roleid, result);
            server.GiveExp(role, exp + vipexp);
            Session session = server.Online(role.id);
            if (session != null)
            {
                session.SendPurses(role);
                session.Send(new ScPackageSync(ScPackageSync.SYNC_MODIFY, worn));
                session.Send(new ScFightItemCost(costs));
                session.Send(role.stat);
            }
            Log(m.name + (won ? " won" : " lost") + ": " + exp + "+" + vipexp + " exp, " + money + "+" + vipmoney + " gold, repairs " + costs.Values.Sum());
        }
    }
}
