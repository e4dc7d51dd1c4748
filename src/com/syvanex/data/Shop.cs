using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Shop row selling subCount of an item. Only one of gem, bloodGem (honor) and gold is
    /// normally set; 0 means not sold for that currency.
    /// </summary>
    [Serializable]
    public class Shop
    {
        public int id;
        public int itemId;
        public int subCount;
        public int gem;
        public int bloodGem;
        public int gold;
        /// <summary>
        /// Price charged when renewing an item the player already has.
        /// </summary>
        public int renewal;
        public int unlockLevel;
        /// <summary>
        /// Rows with visible below 1 are not loaded.
        /// </summary>
        public int visible;
        public bool hot;
        public bool vip;
    }

    [Serializable]
    public class ShopMgr
    {
        public IList<Shop> Shop;
    }

    /// <summary>
    /// Fixed prices of services (renaming, clan creation, gacha draws...), looked up by id.
    /// </summary>
    [Serializable]
    public class Price
    {
        public int id;
        public string note;
        public int gem;
        public int bloodGem;
        public int gold;
    }

    [Serializable]
    public class PriceMgr
    {
        public IList<Price> Price;
    }

    [Serializable]
    public class SlotMachine
    {
        public int id;
        public string icon;
    }

    [Serializable]
    public class SlotMachineMgr
    {
        public IList<SlotMachine> SlotMachine;
    }

    /// <summary>
    /// Roulette prize; when itemNum is above 0 it grants itemNum of item.
    /// </summary>
    [Serializable]
    public class GemLottery
    {
        public int id;
        public int item;
        public int itemNum;
        /// <summary>
        /// 0 when winning this prize is not broadcast to other players.
        /// </summary>
        public int broadcast;
    }

    [Serializable]
    public class GemLotteryMgr
    {
        public IList<GemLottery> GemLottery;
    }

    /// <summary>
    /// The gems a spin of a roulette costs; id is the wheel's RoulettePlate.Type.
    /// </summary>
    [Serializable]
    public class LotteryPrice
    {
        public int id;
        public int gem;
    }

    [Serializable]
    public class LotteryPriceMgr
    {
        public IList<LotteryPrice> LotteryPrice;
    }

    /// <summary>
    /// Prize bought with lottery coupons: itemNum of item, or honor, gold or exp.
    /// </summary>
    [Serializable]
    public class LotteryExchange
    {
        public int id;
        public int coupon;
        public int item;
        public int itemNum;
        public int honor;
        public int gold;
        public int exp;
    }

    [Serializable]
    public class LotteryExchangeMgr
    {
        public IList<LotteryExchange> LotteryExchange;
    }

    /// <summary>
    /// Gacha prize. It gives an item (itemId, for itemDuration seconds, ammoVal rounds), a role
    /// (roleId, for roleDuration seconds), exp or research points (rPoint).
    /// </summary>
    [Serializable]
    public class GemGacha
    {
        public int ID;
        /// <summary>
        /// Gacha pool; 3 is the role pool.
        /// </summary>
        public int type;
        /// <summary>
        /// 1 marks the daily top prize and 2 the monthly top prize.
        /// </summary>
        public int chanceType;
        public int itemId;
        public int itemDuration;
        public int ammoVal;
        public int roleId;
        public int roleDuration;
        public int exp;
        public int rPoint;
        public int unlockLevel;
        public string alias;
        public string info;
        public string bg;
        /// <summary>
        /// Hex RGB of the prize name, such as "808080"; empty for the default.
        /// </summary>
        public string color;
        public int footer;
    }

    [Serializable]
    public class GemGachaMgr
    {
        public IList<GemGacha> GemGacha;
    }

    /// <summary>
    /// Research points a gacha draw gives; rows 1 to 6 are the low, mid and high pools for a
    /// single draw and for ten draws.
    /// </summary>
    [Serializable]
    public class GachaRP
    {
        public int id;
        public int rPoint;
    }

    [Serializable]
    public class GachaRPMgr
    {
        public IList<GachaRP> GachaRP;
    }

    [Serializable]
    public class PresentItem
    {
        public int id;
        public int itemId;
    }

    [Serializable]
    public class PresentItemMgr
    {
        public IList<PresentItem> PresentItem;
    }
}
