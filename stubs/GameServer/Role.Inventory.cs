// Plain stand-in of the game's servers: what a role owns (package items, loadouts) and its purses.
using System;
using System.Collections.Generic;
using com.syvanex.equip;
using PackageItem = com.syvanex.item.Item;

namespace GameServer
{
    /// <summary>
    /// A price in the client's three purses: gems (the role's gold), honor (its diamond) and game
    /// gold (its money).
    /// </summary>
    public struct Cost
    {
        public int gem, honor, gold;

        public Cost(int gem, int honor, int gold)
        {
            this.gem = gem;
            this.honor = honor;
            this.gold = gold;
        }

        /// <summary>
        /// What count of something priced in gems, honor and gold costs: only its first priced
        /// purse, gems before honor before gold, as the client's GameData.GetPrice and
        /// UserManager.CanBuy pick it.
        /// </summary>
        public static Cost Of(int gem, int honor, int gold, int count)
        {
            return gem > 0 ? new Cost(gem * count, 0, 0)
                : honor > 0 ? new Cost(0, honor * count, 0)
                : new Cost(0, 0, gold * count);
        }

        public static Cost Of(com.syvanex.data.Shop shop, int count) => Of(shop.gem, shop.bloodGem, shop.gold, count);
        public static Cost Of(com.syvanex.data.Price price, int count) => Of(price.gem, price.bloodGem, price.gold, count);
    }

    public partial class Role
    {
        /// <summary>The most loadouts a role may have (the client's EquipWindow stops buying at ten).</summary>
        public const int MaxLoadouts = 10;

        /// <summary>Owned items by item id.</summary>
        public readonly Dictionary<int, PackageItem> package = new Dictionary<int, PackageItem>();

        /// <summary>The loadouts (equip tabs); a new role has one, empty.</summary>
        public readonly List<Equip> loadouts = new List<Equip> { new Equip() };

        /// <summary>The loadout taken into battle.</summary>
        public int activeLoadout;

        /// <summary>The items the role fought with in its last fight (CsRepareLastEquips repairs them).</summary>
        public List<int> lastFightItems = new List<int>();

        /// <summary>Its last fight's result, until its reward is doubled (CsDoubleReward), once.</summary>
        public com.syvanex.fight.ScSelfFightDetail lastFight;

        public bool CanPay(Cost cost)
        {
            return gold >= cost.gem && diamond >= cost.honor && money >= cost.gold;
        }

        public void Pay(Cost cost)
        {
            gold -= cost.gem;
            diamond -= cost.honor;
            money -= cost.gold;
        }

        public void Earn(Cost cost)
        {
            gold += cost.gem;
            diamond += cost.honor;
            money += cost.gold;
        }

        /// <summary>
        /// Puts count of an item in the package: a timed item (maxTime seconds) runs count times
        /// longer from now or from when it ran out, anything else adds count to its number; an item
        /// new to the package starts at full durability. Returns the package's entry.
        /// </summary>
        public PackageItem Add(com.syvanex.data.Item row, int count)
        {
            PackageItem owned;
            if (!package.TryGetValue(row.id, out owned))
                package[row.id] = owned = new PackageItem(row.id, 0, 0, 0, row.durability);
            if (row.maxTime > 0)
                owned.desttime = Math.Max(owned.desttime, UnixNow()) + row.maxTime * count;
            else
                owned.subcount += count;
            return owned;
        }

        /// <summary>
        /// Takes count of an item out of the package, the entry going when none is left; false when
        /// fewer are owned.
        /// </summary>
        public bool Take(int itemId, int count)
        {
            PackageItem owned;
            if (!package.TryGetValue(itemId, out owned) || owned.subcount < count)
                return false;
            owned.subcount -= count;
            if (owned.subcount == 0)
                package.Remove(itemId);
            return true;
        }

        /// <summary>
        /// The owned items of these ids that are not worn out lose this much durability, each once;
        /// the package's entries worn.
        /// </summary>
        public LinkedList<PackageItem> Wear(IEnumerable<int> itemIds, int points)
        {
            var worn = new LinkedList<PackageItem>();
            foreach (int itemId in itemIds)
            {
                PackageItem owned;
                if (package.TryGetValue(itemId, out owned) && owned.duration > 0 && !worn.Contains(owned))
                {
                    owned.duration = Math.Max(0, owned.duration - points);
                    worn.AddLast(owned);
                }
            }
            return worn;
        }

        public static int UnixNow()
        {
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
