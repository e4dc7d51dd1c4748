using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// One row of the item table. Every piece of equipment, ammo, attachment and consumable is an
    /// item; the weapon tables below share its id.
    /// </summary>
    [Serializable]
    public class Item
    {
        public int id;
        public string name;
        public string info;
        /// <summary>
        /// Equip group row id (see EquipGroup); 99 marks a slot-limit card.
        /// </summary>
        public int subType;
        /// <summary>
        /// Slot the item goes into: weapons use 11, 12, 41, 42 and 50, ammo 21 and 22, armor 31
        /// to 34 and role attachments 101 to 104.
        /// </summary>
        public int equipPos;
        public int star;
        public string levelTag;
        /// <summary>
        /// Lifetime in seconds of a timed item; 0 or less means not timed. An item is either timed
        /// or has durability, never both.
        /// </summary>
        public int maxTime;
        public int durability;
        /// <summary>
        /// Cost per point of durability to repair.
        /// </summary>
        public int repairCost;
        public int family;
        /// <summary>
        /// Research prototype id that the upgraded versions of this weapon share.
        /// </summary>
        public int modelType;
        /// <summary>
        /// Version of the weapon within its model (0 for the first).
        /// </summary>
        public int version;
        public string spriteName;
        public string sketchSprite;
        public string sketchType;
        /// <summary>
        /// Model asset name and the texture variant loaded with it.
        /// </summary>
        public string resource;
        public int tex;
        public int defenseBar;
        public int firePowerBar;
        public int mobilityBar;
    }

    [Serializable]
    public class ItemMgr
    {
        public IList<Item> Item;
    }

    /// <summary>
    /// Shop grouping of items: the row id is an item subType, group is the shop tab it belongs to.
    /// </summary>
    [Serializable]
    public class EquipGroup
    {
        public int id;
        public int group;
        public string note;
    }

    [Serializable]
    public class EquipGroupMgr
    {
        public IList<EquipGroup> EquipGroup;
    }

    /// <summary>
    /// Depot filter, looked up by name, giving the equip position it shows.
    /// </summary>
    [Serializable]
    public class EquipFilter
    {
        public string name;
        public int position;
    }

    [Serializable]
    public class EquipFilterMgr
    {
        public IList<EquipFilter> EquipFilter;
    }

    /// <summary>
    /// Ammo group, looked up by its depot tab name.
    /// </summary>
    [Serializable]
    public class AmmoGroup
    {
        public int id;
        public string tab;
    }

    [Serializable]
    public class AmmoGroupMgr
    {
        public IList<AmmoGroup> AmmoGroup;
    }

    /// <summary>
    /// Gem price of a whole equipment set.
    /// </summary>
    [Serializable]
    public class EquipSetPrice
    {
        public int id;
        public int gem;
    }

    [Serializable]
    public class EquipSetPriceMgr
    {
        public IList<EquipSetPrice> EquipSetPrice;
    }

    /// <summary>
    /// Equipment score per item star level.
    /// </summary>
    [Serializable]
    public class StarScore
    {
        public int star;
        public int itemScore;
        public int starScore;
    }

    [Serializable]
    public class StarScoreMgr
    {
        public IList<StarScore> StarScore;
    }

    /// <summary>
    /// Role attachment (hat, mask...). A negative stat means the attachment does not have it; the
    /// time values are percentages of the base time, so 80 makes it 20% faster.
    /// </summary>
    [Serializable]
    public class Subjoin
    {
        public int id;
        /// <summary>
        /// Body part the attachment replaces on the role model; empty for none.
        /// </summary>
        public string actorPart;
        public int addHP;
        public string addHPInfo;
        public float addSpeed;
        public string addSpeedInfo;
        public int takeInTime;
        public string takeInTimeInfo;
        public int reloadTime;
        public string reloadTimeInfo;
    }

    [Serializable]
    public class SubjoinMgr
    {
        public IList<Subjoin> Subjoin;
    }

    /// <summary>
    /// Pieces needed to fuse a weapon: number pieces of item partsId make the item itemId.
    /// </summary>
    [Serializable]
    public class Fusion
    {
        public int partsId;
        public int itemId;
        public int number;
    }

    [Serializable]
    public class FusionMgr
    {
        public IList<Fusion> Fusion;
    }

    [Serializable]
    public class RefitEntry
    {
        public int id;
    }

    [Serializable]
    public class RefitEntryMgr
    {
        public IList<RefitEntry> RefitEntry;
    }
}
