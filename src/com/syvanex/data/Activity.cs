using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Announcement board. Boards of one group replace each other: the one listed for the current
    /// platform wins over one with an empty platform. window or dialog names the UI opened from
    /// it.
    /// </summary>
    [Serializable]
    public class ActivityBoard
    {
        public int id;
        public int group;
        /// <summary>
        /// Comma-separated platform names; empty for every platform.
        /// </summary>
        public string platform;
        public string name;
        public string title;
        public string content;
        public int type;
        public int state;
        public int weight;
        public int pic;
        public string window;
        public string dialog;
    }

    [Serializable]
    public class ActivityBoardMgr
    {
        public IList<ActivityBoard> ActivityBoard;
    }

    /// <summary>
    /// Daily task: done times times it pays the rewards. window, form or dialog names the UI that
    /// leads to it.
    /// </summary>
    [Serializable]
    public class DailyTask
    {
        public int id;
        public string name;
        public string description;
        public string tasksIcon;
        public int times;
        public int gemReward;
        public int honorReward;
        public int goldReward;
        public int expReward;
        public int pointReward;
        public string window;
        public string form;
        public string dialog;
    }

    [Serializable]
    public class DailyTaskMgr
    {
        public IList<DailyTask> DailyTask;
    }

    /// <summary>
    /// Liveness points one kind of activity gives.
    /// </summary>
    [Serializable]
    public class Liveness
    {
        public int type;
        public string name;
        public int liveness;
    }

    [Serializable]
    public class LivenessMgr
    {
        public IList<Liveness> Liveness;
    }

    /// <summary>
    /// Reward for reaching liveDemand liveness points.
    /// </summary>
    [Serializable]
    public class LiveReward
    {
        public int liveLevel;
        public int liveDemand;
        public int rewardGold;
        public int rewardHonor;
        public int rewardGem;
        public int rewardExp;
    }

    [Serializable]
    public class LiveRewardMgr
    {
        public IList<LiveReward> LiveReward;
    }

    /// <summary>
    /// Daily login reward: an item (rewardItem, for time seconds) or blue gems, blood gems or gold.
    /// The table holds two months of 30 days.
    /// </summary>
    [Serializable]
    public class LoginReward
    {
        public int id;
        public int day;
        public int rewardItem;
        public int time;
        public int blueGem;
        public int bloodGem;
        public int gold;
    }

    [Serializable]
    public class LoginRewardMgr
    {
        public List<LoginReward> LoginReward;
    }

    /// <summary>
    /// Reward for staying online; rows are in the order they are handed out.
    /// </summary>
    [Serializable]
    public class OnlineReward
    {
        public int bloodGem;
        public int gold;
        public int exp;
    }

    [Serializable]
    public class OnlineRewardMgr
    {
        public List<OnlineReward> OnlineReward;
    }

    /// <summary>
    /// Local notification row. The client keeps the list (GameData.notifications) but nothing
    /// reads a field of it yet.
    /// </summary>
    [Serializable]
    public class LocLocalNotifi
    {
    }

    [Serializable]
    public class LocalNotifiMgr
    {
        public List<LocLocalNotifi> locLocalNotifi;
    }

    /// <summary>
    /// Week or month card: price is in cents, addExp and addGold are percentage bonuses, item
    /// lists the items it grants.
    /// </summary>
    [Serializable]
    public class Card
    {
        public int id;
        public string name;
        public IList<int> item;
        public int price;
        public int priceGem;
        public int renewGem;
        public int addExp;
        public int addGold;
        public int winAddHonor;
        public string honorTip;
    }

    [Serializable]
    public class CardMgr
    {
        public IList<Card> Card;
    }

    /// <summary>
    /// Gift pack, keyed by giftLevel. It grants the items in item and ammoNum rounds of each ammo,
    /// and one bonus: addHp, addTime, addDmg, lifeDrain, pistolrange or meleerange.
    /// </summary>
    [Serializable]
    public class Gift
    {
        public int giftLevel;
        public int type;
        public string name;
        public string info;
        public string icon;
        public int isLegend;
        public int vip;
        public IList<int> item;
        public IList<int> ammo;
        public IList<int> ammoNum;
        public int addHp;
        public int addTime;
        public int addDmg;
        public int lifeDrain;
        public int pistolrange;
        public int meleerange;
        /// <summary>
        /// Price of the pack (gems, honor or game gold, the first one set).
        /// </summary>
        public int gem;
        public int bloodGem;
        public int gold;
    }

    [Serializable]
    public class GiftMgr
    {
        /// <summary>
        /// Present type sent when giving a gift pack to another player (the gift type of
        /// com.syvanex.shop.CsGiveItem).
        /// </summary>
        public const int kGive = 3;

        public IList<Gift> Gift;
    }

    /// <summary>
    /// VIP level: recharge is the amount that reaches it, exp and gold the income it gives.
    /// </summary>
    [Serializable]
    public class VIP
    {
        public int vipLevel;
        public int recharge;
        public int exp;
        public int gold;
        public int vipGift;
        public int vipShow;
        public string bg;
    }

    [Serializable]
    public class VIPMgr
    {
        public IList<VIP> VIP;
    }

    [Serializable]
    public class VIPGift
    {
        public int id;
        public int vipLevel;
        public string title;
        public string info;
        public string pic;
        public int gem;
    }

    [Serializable]
    public class VIPGiftMgr
    {
        public IList<VIPGift> VIPGift;
    }

    /// <summary>
    /// Task reward: reloadAcc and takeInAcc are the reload and draw speed-ups it gives.
    /// </summary>
    [Serializable]
    public class Task
    {
        public int id;
        public string name;
        public string info;
        public int reloadAcc;
        public int takeInAcc;
    }

    [Serializable]
    public class TaskMgr
    {
        public IList<Task> Task;
    }
}
