// Plain stand-in of the game's servers: the role's package, loadouts and purses as one client sees them.
using System.Collections.Generic;
using System.Linq;
using com.syvanex.equip;
using com.syvanex.fight;
using com.syvanex.item;
using com.syvanex.shop;
using com.syvanex.user;
using PackageItem = com.syvanex.item.Item;

namespace GameServer
{
    /// <summary>
    /// Answers the shop and equipment requests from the role's inventory (Role.Inventory) and the
    /// client's own tables (Catalog): buying, equipping, new loadouts, repairs, the parts sold or
    /// fused into their gun, and the reward dialog's repair and double reward of the last fight.
    /// Every change reaches the client as the syncs it handles: ScAcountSync for the purses,
    /// ScPackageSync / ScPackageRemove for the package, the equip replies for the loadouts. A
    /// refusal is the reply's own error code, or ErrorType where the reply has none.
    /// </summary>
    public partial class Session
    {
        /// <summary>The client's Price row of doubling a fight's reward (BattleRewardPanel.onDbleReward).</summary>
        const int DoubleRewardPrice = 4;

        Catalog Catalog => server.catalog;

        /// <summary>Handles the request when it is one of the inventory's; false for any other.</summary>
        bool HandleInventory(Role role, xio.Protocol p)
        {
            switch (p)
            {
                case CsBuy buy: Buy(role, buy.id, buy.count); return true;
                case CsEquip equip: Equip(role, equip.tab, equip.position, equip.weaponid); return true;
                case CsCreateNewEquipTab _: AddLoadout(role); return true;
                case CsRepairItem repair: RepairItem(role, repair.id); return true;
                case CsRepairEquipGroup repair: RepairLoadout(role, repair.id); return true;
                case CsSellParts sell: SellParts(role, sell.partsid, sell.number); return true;
                case CsPartsHecheng fuse: Fuse(role, fuse.partsid); return true;
                case CsRepareLastEquips _: RepairLastFight(role); return true;
                case CsDoubleReward _: DoubleReward(role); return true;
            }
            return false;
        }

        /// <summary>The whole package and the loadouts, as a login gets them.</summary>
        void SendInventory()
        {
            Role role = account.role;
            lock (role)
            {
                Send(new ScPackageSync(ScPackageSync.SYNC_ALL, new LinkedList<PackageItem>(role.package.Values)));
                var group = new com.syvanex.equip.EquipGroup { activeindex = role.activeLoadout };
                group.equips.AddRange(role.loadouts);
                Send(new ScEquipGroup(group));
            }
        }

        /// <summary>
        /// Takes the cost from the role's purses and syncs them to the client; short of it, the
        /// client gets the refusal instead and nothing is taken.
        /// </summary>
        bool Spend(Role role, Cost cost, xio.Protocol refusal)
        {
            if (!role.CanPay(cost))
            {
                Send(refusal);
                return false;
            }
            role.Pay(cost);
            SendPurses(role);
            return true;
        }

        internal void SendPurses(Role role)
        {
            Send(new ScAcountSync(role.gold, role.money, role.diamond));
        }

        /// <summary>Puts count of an item (a row of the client's ItemMgr) in the package and tells the client it was added.</summary>
        internal void GiveItem(Role role, com.syvanex.data.Item row, int count)
        {
            PackageItem owned = role.Add(row, count);
            Send(new ScPackageSync(ScPackageSync.SYNC_ADD, new LinkedList<PackageItem>(new[] { owned })));
        }

        /// <summary>Tells the client the package's entry of an item changed, or went.</summary>
        void SendPackageEntry(Role role, int itemId)
        {
            PackageItem owned;
            if (role.package.TryGetValue(itemId, out owned))
                Send(new ScPackageSync(ScPackageSync.SYNC_MODIFY, new LinkedList<PackageItem>(new[] { owned })));
            else
                Send(new ScPackageRemove(new LinkedList<int>(new[] { itemId })));
        }

        /// <summary>
        /// A shop row bought count times: the rank must reach its unlock level and the price (the
        /// row's first priced purse) be paid; the role gets count times the row's number of the item.
        /// </summary>
        void Buy(Role role, int shopId, int count)
        {
            com.syvanex.data.Shop shop = Catalog.Shop(shopId);
            com.syvanex.data.Item row = shop != null ? Catalog.Item(shop.itemId) : null;
            if (row == null || count < 1)
            {
                Send(new ErrorType());
                return;
            }
            if (role.pro.rank < shop.unlockLevel)
            {
                Send(new ScBuyRet(shopId, ScBuyRet.ERR_LEVEL, 0, 0, 0));
                return;
            }
            Cost cost = Cost.Of(shop, count);
            if (!Spend(role, cost, new ScBuyRet(shopId, ScBuyRet.ERR_NO_MONEY, 0, 0, 0)))
                return;
            GiveItem(role, row, System.Math.Max(1, shop.subCount) * count);
            Send(new ScBuyRet(shopId, ScBuyRet.SUCCESS, cost.gold, cost.gem, cost.honor));
            server.Log("buy " + row.name + " x" + count + " for " + role.pro.name);
        }

        /// <summary>An owned item into the slot of a loadout that its row says it fits.</summary>
        void Equip(Role role, int tab, int position, int itemId)
        {
            com.syvanex.data.Item row = Catalog.Item(itemId);
            if (tab < 0 || tab >= role.loadouts.Count || row == null || row.equipPos != position || !role.package.ContainsKey(itemId))
            {
                Send(new ErrorType());
                return;
            }
            role.loadouts[tab].equipmap[position] = itemId;
            Send(new ScEquipChange(tab, position, itemId));
        }

        /// <summary>One more loadout for the price of the client's Price row 1 (EquipToolbar.onBuySet).</summary>
        void AddLoadout(Role role)
        {
            com.syvanex.data.Price price = Catalog.Price(1);
            if (price == null || role.loadouts.Count >= Role.MaxLoadouts)
            {
                Send(new ErrorType());
                return;
            }
            if (!Spend(role, Cost.Of(price, 1), new ErrorType()))
                return;
            var equip = new com.syvanex.equip.Equip();
            role.loadouts.Add(equip);
            Send(new ScAddEquipTab(equip));
        }

        /// <summary>
        /// What repairing an owned item costs in gold: the row's repairCost for each point of
        /// durability lost.
        /// </summary>
        internal static int RepairCost(Catalog catalog, Role role, int itemId)
        {
            PackageItem owned;
            com.syvanex.data.Item row = catalog.Item(itemId);
            if (row == null || !role.package.TryGetValue(itemId, out owned))
                return 0;
            return (row.durability - owned.duration) * row.repairCost;
        }

        void Repair(Role role, int itemId)
        {
            role.package[itemId].duration = Catalog.Item(itemId).durability;
        }

        void RepairItem(Role role, int itemId)
        {
            if (!role.package.ContainsKey(itemId))
            {
                Send(new ScRepairItemRet(itemId, 1, 0));
                return;
            }
            int cost = RepairCost(Catalog, role, itemId);
            if (!Spend(role, new Cost(0, 0, cost), new ScRepairItemRet(itemId, 1, cost)))
                return;
            Repair(role, itemId);
            Send(new ScRepairItemRet(itemId, 0, cost));
        }

        /// <summary>
        /// The owned items of these ids repaired for the sum of their costs; short of it, the client
        /// gets the refusal for that cost and null comes back, else the package's entries repaired.
        /// </summary>
        LinkedList<PackageItem> Repair(Role role, IEnumerable<int> itemIds, System.Func<int, xio.Protocol> refusal, out int cost)
        {
            var items = itemIds.Distinct().Where(role.package.ContainsKey).ToList();
            cost = items.Sum(itemId => RepairCost(Catalog, role, itemId));
            if (!Spend(role, new Cost(0, 0, cost), refusal(cost)))
                return null;
            foreach (int itemId in items)
                Repair(role, itemId);
            return new LinkedList<PackageItem>(items.Select(itemId => role.package[itemId]));
        }

        /// <summary>Every worn item of a loadout, for the sum of their costs.</summary>
        void RepairLoadout(Role role, int tab)
        {
            if (tab < 0 || tab >= role.loadouts.Count)
            {
                Send(new ScRepairEquipGroupRet(tab, 1, 0));
                return;
            }
            int cost;
            if (Repair(role, role.loadouts[tab].equipmap.Values, c => new ScRepairEquipGroupRet(tab, 1, c), out cost) != null)
                Send(new ScRepairEquipGroupRet(tab, 0, cost));
        }

        /// <summary>
        /// The items the role fought with in its last fight (the reward dialog's repair), for the sum
        /// of their costs; the client's package gets them synced, as its handler of the reply does
        /// not mend them.
        /// </summary>
        void RepairLastFight(Role role)
        {
            int cost;
            LinkedList<PackageItem> repaired = Repair(role, role.lastFightItems, c => new ScRepareLastEquipsRet(1), out cost);
            if (repaired == null)
                return;
            Send(new ScPackageSync(ScPackageSync.SYNC_MODIFY, repaired));
            Send(new ScRepareLastEquipsRet(0));
        }

        /// <summary>
        /// The last fight's reward doubled for the price of the client's Price row 4, once a fight:
        /// its experience and gold without their VIP bonus come once more, as the reward dialog shows
        /// them doubled (BattleRewardPanel.onDoubleRewardResult); short of the price, or with no
        /// fight left to double, the client gets ScDoubleRewardRet's failure.
        /// </summary>
        void DoubleReward(Role role)
        {
            ScSelfFightDetail fight = role.lastFight;
            com.syvanex.data.Price price = Catalog.Price(DoubleRewardPrice);
            if (fight == null || price == null)
            {
                Send(new ScDoubleRewardRet(1, 0, 0));
                return;
            }
            if (!Spend(role, Cost.Of(price, 1), new ScDoubleRewardRet(1, 0, 0)))
                return;
            role.lastFight = null;
            role.Earn(new Cost(0, 0, fight.money));
            SendPurses(role);
            server.GiveExp(role, fight.exp);
            Send(new ScDoubleRewardRet(0, fight.exp, fight.money));
            server.Log("double reward for " + role.pro.name + ": " + fight.exp + " exp, " + fight.money + " gold");
        }

        /// <summary>
        /// Pieces sold back: each brings what one costs in the shop's row, into the same purse.
        /// </summary>
        void SellParts(Role role, int partsId, int number)
        {
            com.syvanex.data.Shop shop = Catalog.ShopOf(partsId);
            if (shop == null || number < 1 || !role.Take(partsId, number))
            {
                Send(new ErrorType());
                return;
            }
            SendPackageEntry(role, partsId);
            int bundle = System.Math.Max(1, shop.subCount);
            role.Earn(Cost.Of(shop.gem / bundle, shop.bloodGem / bundle, shop.gold / bundle, number));
            SendPurses(role);
            Send(new ScSellParts(partsId, number));
        }

        /// <summary>
        /// A fusion of the client's FusionMgr: its number of pieces become its gun, which the role
        /// must not own yet.
        /// </summary>
        void Fuse(Role role, int partsId)
        {
            com.syvanex.data.Fusion fusion = Catalog.Fusion(partsId);
            com.syvanex.data.Item gun = fusion != null ? Catalog.Item(fusion.itemId) : null;
            if (gun == null || role.package.ContainsKey(gun.id) || !role.Take(partsId, fusion.number))
            {
                Send(new ErrorType());
                return;
            }
            SendPackageEntry(role, partsId);
            GiveItem(role, gun, 1);
            Send(new ScPartsHecheng(partsId, fusion.number, gun.id));
            server.Log("fuse " + gun.name + " for " + role.pro.name);
        }

        /// <summary>
        /// The stand-in's "wear N": the items in the role's loadouts lose N durability, as a battle
        /// would wear them, and the client gets them synced.
        /// </summary>
        internal void Wear(int points)
        {
            Role role = account.role;
            lock (role)
                Send(new ScPackageSync(ScPackageSync.SYNC_MODIFY, role.Wear(role.loadouts.SelectMany(l => l.equipmap.Values), points)));
        }
    }
}
