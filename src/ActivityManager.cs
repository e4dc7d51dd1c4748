using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.shop;
using com.syvanex.task;
using UnityEngine;

/// <summary>
/// The role's activities: daily tasks and liveness, the gacha draws, the roulettes and their
/// exchange tickets, red packets, gift packs and VIP packs, and the month and week cards, as the
/// game server syncs them; plus the time formats their screens show.
/// </summary>
public static class ActivityManager
{
    /// <summary>
    /// Card ids: the month card, and the two week cards.
    /// </summary>
    const int MonthCard = 1;
    const int WeekCardA = 2;
    const int WeekCardB = 3;

    /// <summary>
    /// Daily task id to its progress; negative once its reward was claimed.
    /// </summary>
    static readonly Dictionary<int, int> dailyTasks = new Dictionary<int, int>();

    /// <summary>
    /// Card id to the server time (unix seconds) it runs out.
    /// </summary>
    static readonly Dictionary<int, int> cardEnds = new Dictionary<int, int>();

    /// <summary>
    /// Texts shown when a draw is refused (5080 + ScGachaFailRes reason), when an exchange is short
    /// of tickets or went through, when a week card returns its gems, and the roulette broadcasts.
    /// </summary>
    const int TextGachaFailed = 5080;
    const int TextNoTickets = 5090;
    const int TextExchanged = 5091;
    const int TextWeekCardReturn = 5092;
    const int TextLotteryBrd = 5093;
    const int TextExchangeBrd = 5094;

    /// <summary>
    /// Time.realtimeSinceStartup at which the free gem draw (and the next free honor draw) is
    /// ready again.
    /// </summary>
    static float freeGemTime = float.MaxValue;
    static float freeHonorTime;
    static int freeHonorTimes;
    static int freeHonorMax;

    /// <summary>
    /// Roulette broadcasts held back while the role's own wheel spins.
    /// </summary>
    static readonly List<string> heldLotteryMsgs = new List<string>();
    static bool rolling;
    static bool advancedPending;
    static bool advanceRolling;

    /// <summary>
    /// The gift packs (VIP chips) and the VIP packs the role owns.
    /// </summary>
    public static readonly List<int> mygifts = new List<int>();
    static readonly List<int> vipGifts = new List<int>();

    /// <summary>
    /// The last roulette results not yet shown, and the cash pool of the roulette shown.
    /// </summary>
    public static readonly List<LotteryInfo> mylotterys = new List<LotteryInfo>();
    public static int cashpool;

    /// <summary>
    /// The advanced roulette: its prizes in wheel order, the positions already won, and the
    /// position of the last win.
    /// </summary>
    public static readonly List<int> advancedGifts = new List<int>();
    public static readonly List<int> finishedGifts = new List<int>();
    public static int GiftPos;

    /// <summary>
    /// Exchange tickets (won on the roulettes, spent in ExchangeDialog) and lucky tickets.
    /// </summary>
    public static int exchangeTickets;
    public static int luckyTickets;

    /// <summary>
    /// Liveness points today and the liveness rewards claimed.
    /// </summary>
    public static int myliveness;
    public static int mylivelevel;

    /// <summary>
    /// The draw asked last: its pool, and whether it repeats a draw from the prize dialog.
    /// </summary>
    public static GachaType GachaTypeing { get; private set; }
    public static bool GachaAgaining { get; private set; }

    public static event Action GachaFreeCommonChanged;
    public static event Action GachaFreeSuperChanged;

    /// <summary>
    /// A draw's prizes (gacha ids); null when the draw was refused.
    /// </summary>
    public static event Action<IList<int>> GachaPrize;

    public static event Action LotteryInfo;
    public static event Action LotteryDone;
    public static event Action AdvancedGifts;
    public static event Action FinishedGift;

    /// <summary>
    /// A roulette or exchange broadcast for the rolling board.
    /// </summary>
    public static event Action<string> LotteryMsg;

    public static event Action<int> ExchangeTicket;
    public static event Action<HongbaoData> RedPacket;

    /// <summary>
    /// The tickets a red packet gave; 0 when it was missed.
    /// </summary>
    public static event Action<int> RedPacketRet;

    /// <summary>
    /// A gift pack or a VIP pack was bought: its id.
    /// </summary>
    public static event Action<int> GiftObtain;
    public static event Action<int> VipGiftObtain;

    /// <summary>
    /// The liveness changed: whether a reward was claimed with it.
    /// </summary>
    public static event Action<bool> LiveChanged;

    /// <summary>
    /// A roulette wheel spins: the broadcasts wait until it stops.
    /// </summary>
    public static bool Rolling
    {
        get { return rolling; }
        set
        {
            rolling = value;
            if (rolling)
                return;
            foreach (string msg in heldLotteryMsgs.ToArray())
                ShowLotteryMsg(msg);
            heldLotteryMsgs.Clear();
        }
    }

    /// <summary>
    /// The advanced wheel spins: its prize list is refreshed once it stops.
    /// </summary>
    public static bool AdvanceRolling
    {
        get { return advanceRolling; }
        set
        {
            advanceRolling = value;
            if (!advanceRolling && advancedPending)
            {
                advancedPending = false;
                if (AdvancedGifts != null) AdvancedGifts();
            }
        }
    }

    /// <summary>
    /// Free common (honor) draws left today, of the most a day gives.
    /// </summary>
    public static int GachaCommonFrees
    {
        get { return freeHonorTimes; }
    }

    public static int GachaCommonTotal
    {
        get { return freeHonorMax; }
    }

    /// <summary>
    /// Seconds until the next free common draw, and until the free advanced draw.
    /// </summary>
    public static int GachaCommonRemain
    {
        get { return RemainOf(freeHonorTime); }
    }

    public static int GachaSuperRemain
    {
        get { return RemainOf(freeGemTime); }
    }

    static int RemainOf(float readyTime)
    {
        if (readyTime == float.MaxValue)
            return int.MaxValue;
        return Mathf.Max(0, Mathf.CeilToInt(readyTime - Time.realtimeSinceStartup));
    }

    /// <summary>
    /// A daily task's progress changed or its reward was claimed: the task id.
    /// </summary>
    public static event Action<int> DailyTaskAdvance;

    /// <summary>
    /// A card was bought: the card id.
    /// </summary>
    public static event Action<int> CardObtain;

    public static bool IsDailyTaskAvail
    {
        get
        {
            foreach (KeyValuePair<int, int> pair in dailyTasks)
            {
                DailyTask task = GameData.instance.GetDailyTask(pair.Key);
                if (task != null && pair.Value >= 0 && pair.Value >= task.times)
                    return true;
            }
            return false;
        }
    }

    public static bool HasFreeGacha
    {
        get { return (freeHonorTimes > 0 && GachaCommonRemain < 1) || GachaSuperRemain < 1; }
    }

    public static int GetDailyTaskProgress(int taskid)
    {
        int progress;
        dailyTasks.TryGetValue(taskid, out progress);
        return progress;
    }

    public static void RequestDailyTaskReward(int taskid)
    {
        GsServer.Instance.Send(new CsGetDailyTaskReward(taskid));
    }

    public static void Response(ScDailyTaskSync sync)
    {
        dailyTasks.Clear();
        foreach (KeyValuePair<int, int> pair in sync.tasks)
        {
            dailyTasks[pair.Key] = pair.Value;
            if (DailyTaskAdvance != null) DailyTaskAdvance(pair.Key);
        }
    }

    public static void Response(ScDailyTaskChange change)
    {
        dailyTasks[change.taskid] = change.taskvalue;
        if (DailyTaskAdvance != null) DailyTaskAdvance(change.taskid);
    }

    public static void Response(ScGetDailyTaskReward reward)
    {
        dailyTasks[reward.taskid] = -1;
        if (DailyTaskAdvance != null) DailyTaskAdvance(reward.taskid);
    }

    public static void FreeGem(int remaintime)
    {
        freeGemTime = Time.realtimeSinceStartup + remaintime;
        if (GachaFreeSuperChanged != null) GachaFreeSuperChanged();
    }

    public static void FreeHonor(int times, int maxtimes, int remaintime)
    {
        freeHonorTimes = times;
        freeHonorMax = maxtimes;
        freeHonorTime = Time.realtimeSinceStartup + remaintime;
        if (GachaFreeCommonChanged != null) GachaFreeCommonChanged();
    }

    /// <summary>
    /// Draws from the common pool (honor): times 0 is the free draw, else 1 or 10.
    /// </summary>
    public static void HonorGacha(int times, bool again)
    {
        StartGacha(GachaType.Low, again);
        GsServer.Instance.Send(new CsHonorGacha(times));
    }

    /// <summary>
    /// Draws from the advanced pool (gems).
    /// </summary>
    public static void GemGacha(int times, bool again)
    {
        StartGacha(GachaType.Mid, again);
        GsServer.Instance.Send(new CsGemGacha(times));
    }

    /// <summary>
    /// Draws from the big pool of the VIPs.
    /// </summary>
    public static void BigGacha(int times, bool again)
    {
        StartGacha(GachaType.High, again);
        GsServer.Instance.Send(new CsBigGemGacha(times));
    }

    static void StartGacha(GachaType type, bool again)
    {
        GachaTypeing = type;
        GachaAgaining = again;
    }

    /// <summary>
    /// Asks which prize tops the big pool today.
    /// </summary>
    public static void RequestBigGach()
    {
        GsServer.Instance.Send(new CsGetBigGemGachaInfo());
    }

    /// <summary>
    /// The prizes of the last draw were seen: the next draw starts afresh.
    /// </summary>
    public static void CompleteGacha()
    {
        GachaAgaining = false;
        GachaPrizeDialog.itemids = new List<int>();
        GachaPrizeDialog.itemstates = new List<int>();
    }

    /// <summary>
    /// The prize dialog shows the prizes of the draw.
    /// </summary>
    public static void Response(ScGachaResult result)
    {
        GachaPrizeDialog.itemids = result.gachas;
        GachaPrizeDialog.itemstates = result.status ?? new List<int>();
        if (GachaPrize != null) GachaPrize(result.gachas);
    }

    public static void Response(ScGachaFailRes fail)
    {
        GachaAgaining = false;
        Callboard.Show(TextGachaFailed + fail.reason);
        if (GachaPrize != null) GachaPrize(null);
    }

    /// <summary>
    /// Today's top prize of the big pool; the gacha window shows it with the free draws.
    /// </summary>
    public static void Response(ScGetBigGemGachaInfo info)
    {
        GameData.TopDailyGachaId = info.gachaid;
        if (GachaFreeSuperChanged != null) GachaFreeSuperChanged();
    }

    /// <summary>
    /// Asks the cash pool and the last winners of a roulette.
    /// </summary>
    public static void GoGemLotteryInfo(RoulettePlate.Type type)
    {
        GsServer.Instance.Send(new CsGemLotteryInfo((int)type - 1));
    }

    /// <summary>
    /// Spins a roulette for the gems of its price; the prize comes back as ScGemLottery.
    /// </summary>
    public static void GoGemLottery(RoulettePlate.Type type)
    {
        GsServer.Instance.Send(new CsGemLottery((int)type - 1));
    }

    public static void GemLottery(LotteryInfo lottery)
    {
        mylotterys.Clear();
        mylotterys.Add(lottery);
        if (LotteryDone != null) LotteryDone();
    }

    /// <summary>
    /// The results of several spins at once, shown one after another.
    /// </summary>
    public static void GemLotteryList(List<LotteryInfo> lotterys)
    {
        mylotterys.Clear();
        mylotterys.AddRange(lotterys);
        if (LotteryDone != null) LotteryDone();
    }

    public static void GemLotteryInfo(int pool, List<LotteryHistoryInfo> history, LotteryHistoryInfo cashlottery)
    {
        cashpool = pool;
        if (LotteryInfo != null) LotteryInfo();
    }

    /// <summary>
    /// A player won a roulette prize worth telling everyone.
    /// </summary>
    public static void GemLotteryBrd(LotteryHistoryInfo info)
    {
        GemLottery gem = GameData.instance.GetGemLottery(info.id);
        Item item = gem != null ? GameData.instance.getItem(gem.item) : null;
        string msg = TextPool.Get(TextLotteryBrd, info.rolename, item != null ? item.name : string.Empty, info.value);
        if (Rolling)
            heldLotteryMsgs.Add(msg);
        else
            ShowLotteryMsg(msg);
    }

    static void ShowLotteryMsg(string msg)
    {
        if (LotteryMsg != null) LotteryMsg(msg);
    }

    /// <summary>
    /// The advanced roulette's prizes and the positions already won.
    /// </summary>
    public static void Response(ScGoldenLotteryInfo info)
    {
        advancedGifts.Clear();
        advancedGifts.AddRange(info.lotterys);
        finishedGifts.Clear();
        finishedGifts.AddRange(info.finishids);
        if (AdvanceRolling)
            advancedPending = true;
        else if (AdvancedGifts != null)
            AdvancedGifts();
    }

    /// <summary>
    /// A spin of the advanced roulette won the prize at pos.
    /// </summary>
    public static void Response(ScGoldenLottery lottery)
    {
        GiftPos = lottery.pos;
        finishedGifts.Add(lottery.pos);
        mylotterys.Clear();
        mylotterys.Add(lottery.lottery);
        if (FinishedGift != null) FinishedGift();
    }

    public static void LuckyTicketSync(int ticketnum)
    {
        luckyTickets = ticketnum;
    }

    /// <summary>
    /// Enough tickets held offers the red packet prompt.
    /// </summary>
    public static void ExchangeTicketSync(int ticketnum)
    {
        exchangeTickets = ticketnum;
        if (ExchangeTicket != null) ExchangeTicket(ticketnum);
        RedPackDialog.TryNotice();
    }

    /// <summary>
    /// Exchanges tickets for a prize of the exchange list.
    /// </summary>
    public static void GoExchange(LotteryExchange exchange)
    {
        if (exchangeTickets < exchange.coupon)
        {
            Callboard.Show(TextNoTickets);
            return;
        }
        GsServer.Instance.Send(new CsExchange(exchange.id));
    }

    public static void DoExchange(int exchangeid)
    {
        Callboard.Show(TextExchanged);
    }

    public static void ExchangeBrd(string rolename, int exchangeid)
    {
        LotteryExchange exchange = GameData.instance.GetlotteryExchange(exchangeid);
        ShowLotteryMsg(TextPool.Get(TextExchangeBrd, rolename, exchange != null ? ExchangePrizeItem.Format(exchange) : string.Empty));
    }

    /// <summary>
    /// A red packet is handed out: the banner offers it until it runs out.
    /// </summary>
    public static void Response(ScHongbaoBrd brd)
    {
        if (RedPacket != null) RedPacket(new HongbaoData(brd));
    }

    /// <summary>
    /// The tickets the role got from a red packet.
    /// </summary>
    public static void Response(int hongbaoid, int ticket)
    {
        if (RedPacketRet != null) RedPacketRet(ticket);
    }

    public static bool HasGift(int giftid)
    {
        return mygifts.Contains(giftid);
    }

    /// <summary>
    /// The role owns the gift pack of a VIP level.
    /// </summary>
    public static bool HasGiftConfig(int vipLevel)
    {
        foreach (int giftid in mygifts)
        {
            Gift gift = GameData.instance.GetGift(giftid);
            if (gift != null && gift.vip == vipLevel)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The sprite of a VIP level's chip.
    /// </summary>
    public static string VIPIcon(int vip)
    {
        return "VIP" + vip;
    }

    public static void GoBuyGift(int giftid, Gift gift)
    {
        if (UserManager.CanBuy(gift))
            GsServer.Instance.Send(new CsBuyGift(giftid));
    }

    public static void GiftSync(List<int> gifts)
    {
        mygifts.Clear();
        mygifts.AddRange(gifts);
    }

    public static void BuyGift(int giftid)
    {
        if (!mygifts.Contains(giftid))
            mygifts.Add(giftid);
        if (GiftObtain != null) GiftObtain(giftid);
    }

    public static bool HasVipGift(VIPGift gift)
    {
        return vipGifts.Contains(gift.id);
    }

    /// <summary>
    /// A VIP pack is bought once, from its VIP level on.
    /// </summary>
    public static bool CanBuyVipGift(VIPGift gift)
    {
        return !HasVipGift(gift) && UserManager.VipStatus >= gift.vipLevel;
    }

    public static void BuyVipGift(int giftid)
    {
        GsServer.Instance.Send(new CsBuyVIPGift(giftid));
    }

    public static void Response(ScVIPGiftSync sync)
    {
        vipGifts.Clear();
        vipGifts.AddRange(sync.gifts);
    }

    public static void Response(ScBuyVIPGift buy)
    {
        if (!vipGifts.Contains(buy.giftid))
            vipGifts.Add(buy.giftid);
        if (VipGiftObtain != null) VipGiftObtain(buy.giftid);
    }

    /// <summary>
    /// Claims the next liveness reward.
    /// </summary>
    public static void GoGetLivenessReward()
    {
        GsServer.Instance.Send(new CsGetLivenessReward());
    }

    public static void LivenessSync(int liveness, int reward)
    {
        bool levelChanged = reward != mylivelevel;
        myliveness = liveness;
        mylivelevel = reward;
        if (LiveChanged != null) LiveChanged(levelChanged);
    }

    public static void LivenessReward(int livelevel)
    {
        mylivelevel = livelevel;
        if (LiveChanged != null) LiveChanged(true);
    }

    /// <summary>
    /// Buys a card: for gems when it has a gem price, else through the platform's payment, as a
    /// recharge is (RechargeManager.OrderCard).
    /// </summary>
    public static void GoBuyCard(Card card)
    {
        if (card.priceGem <= 0)
            RechargeManager.OrderCard(card);
        else if (UserManager.userInfo.gold < card.priceGem)
            DialogMgr.Load("GoRecharge");
        else
            GsServer.Instance.Send(new CsBuyCard(card.id));
    }

    public static void BuyCard(int cardid)
    {
        if (CardObtain != null) CardObtain(cardid);
    }

    public static void WeekCardSync(int cardid, int desttime)
    {
        cardEnds[cardid] = desttime;
    }

    public static void VipCardSync(int desttime)
    {
        cardEnds[MonthCard] = desttime;
    }

    public static int leftMonthCardTime()
    {
        return GetCardLeftTime(MonthCard);
    }

    public static int leftWeekCardATime()
    {
        return GetCardLeftTime(WeekCardA);
    }

    public static int leftWeekCardBTime()
    {
        return GetCardLeftTime(WeekCardB);
    }

    /// <summary>
    /// A week card gave back its daily gems.
    /// </summary>
    public static void WeekCardReturn(int remaintime, int givegem)
    {
        Callboard.Show(TextWeekCardReturn, givegem);
    }

    /// <summary>
    /// Seconds left of a card; 0 when it ran out or was never bought.
    /// </summary>
    public static int GetCardLeftTime(int cardid)
    {
        int desttime;
        return cardEnds.TryGetValue(cardid, out desttime) ? GetLeftTime(desttime) : 0;
    }

    /// <summary>
    /// Days a card lasts: the month card 30, the week cards 7.
    /// </summary>
    public static int GetCardDays(int cardid)
    {
        return cardid == MonthCard ? 30 : 7;
    }

    public static string GetCardIcon(int cardid)
    {
        return "Icon_Card_" + cardid;
    }

    /// <summary>
    /// Seconds until a server time (unix seconds); 0 once it passed.
    /// </summary>
    public static int GetLeftTime(int desttime)
    {
        long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        return (int)Math.Max(0, desttime - now);
    }

    /// <summary>
    /// Whole days of a duration in seconds, rounded up.
    /// </summary>
    public static int GetDays(int seconds)
    {
        return (seconds + 86399) / 86400;
    }

    /// <summary>
    /// The time left until a server time, as FormatRemaineTime writes it.
    /// </summary>
    public static string FormatLeftTime(int desttime)
    {
        return FormatRemaineTime(GetLeftTime(desttime));
    }

    /// <summary>
    /// A short countdown: "mm:ss", or "hh:mm:ss" from an hour on.
    /// </summary>
    public static string FormatShortTime(int seconds)
    {
        TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
        if (span.TotalHours >= 1)
            return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds);
        return string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
    }

    /// <summary>
    /// A duration in seconds as "[d day(s) ]hh:mm:ss".
    /// </summary>
    public static string FormatRemaineTime(int seconds)
    {
        TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
        string time = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
        return span.Days > 0 ? string.Format("{0}d {1}", span.Days, time) : time;
    }
}
