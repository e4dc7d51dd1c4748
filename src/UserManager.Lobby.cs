using System;
using System.Collections.Generic;
using com.syvanex.chart;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.shop;
using com.syvanex.user;
using UnityEngine;

/// <summary>
/// The lobby part of the user manager: purses and what can be bought with them, the role's fight
/// statistics, medals, leaderboards, login and online rewards and the beginner guide.
/// </summary>
public static partial class UserManager
{
    /// <summary>
    /// The beginner guide's step when it is done; int.MaxValue also means done (skipped).
    /// </summary>
    const int GreenHandFinished = 14;

    /// <summary>
    /// The guide step that teaches equipping, triggered after the guide (TriggerShopInstrument).
    /// </summary>
    const int GreenEquipStep = 15;

    /// <summary>
    /// Texts shown when a purse is short.
    /// </summary>
    const int TextNotEnoughGem = 3001;
    const int TextNotEnoughHonor = 3002;
    const int TextNotEnoughGold = 3003;
    const int TextNotEnoughPoints = 5135;

    /// <summary>
    /// Texts of the rolling board (a gacha prize, a gun transformed, a gift pack bought, a medal
    /// won), of the rewards claimed (fight task, score, online, chart), of a server error and of
    /// the gift code results (5130 + ScChannelGiftCode result).
    /// </summary>
    const int TextGachaBrd = 5110;
    const int TextGunTransformBrd = 5111;
    const int TextBuyGiftBrd = 5112;
    const int TextMedalBrd = 5113;
    const int TextFightReward = 5120;
    const int TextScoreReward = 5121;
    const int TextOnlineReward = 5122;
    const int TextOnlineRewardFailed = 5123;
    const int TextChartReward = 5124;
    const int TextServerError = 5125;
    const int TextGiftCode = 5130;

    /// <summary>
    /// Texts of a refused new name (5290 + ScChangeName result).
    /// </summary>
    const int TextRename = 5290;

    /// <summary>
    /// The level an invited player reaches to complete the invitation task.
    /// </summary>
    public const int DORSALIOTaskLevel = 10;

    /// <summary>
    /// A purchase or reward changed the purses: (money, gold, diamond). Unlike a full sync, the
    /// header rolls its counters to the new values.
    /// </summary>
    public static event Action<int, int, int> onAccountChange;

    public static event Action UserNameChanged;
    public static event Action<int> userIconChanged;

    /// <summary>
    /// The role's rank (level) changed.
    /// </summary>
    public static event Action RankChange;

    public static event Action<ScDailyRewardRet> dailyrewardGet;
    public static event Action onOnlineRewardInfo;
    public static event Action<int> freshStatusChanged;
    public static event Action<ScFightRewardInfo> onFightRewardInfo;
    public static event Action<ScScoreRewardInfo> onScoreRewardInfo;

    /// <summary>
    /// A server broadcast for the rolling board.
    /// </summary>
    public static event Action<string> rollingMessageReceived;

    /// <summary>
    /// A gift code was redeemed or refused: (ScChannelGiftCode result, card id).
    /// </summary>
    public static event Action<int, int> ChannelGiftCode;

    public static event Action DORSALIOInviteChanged;

    /// <summary>
    /// The beginner's fight was played through.
    /// </summary>
    public static event Action refreshGreenFightStatus;

    public static event Action<ScRolePointChart> RolePointChart;
    public static event Action<ScMyRolePoint> MyRolePoint;
    public static event Action<ScFriendRolePointChart> FriendRolePointChart;
    public static event Action<ScRoleRaceChart> RoleRaceChart;
    public static event Action<ScMyRoleRace> MyRoleRace;
    public static event Action<ScFriendRoleRaceChart> FriendRoleRaceChart;
    public static event Action<ScRoleResearchChart> RoleResearchChart;
    public static event Action<ScMyRoleResearch> MyRoleResearch;
    public static event Action<ScFriendRoleResearchChart> FriendRoleResearchChart;
    public static event Action<ScRoleMedalChart> onScRoleMedalChart;
    public static event Action<ScMyRoleMedal> onScMyRoleMedal;
    public static event Action<ScFriendRoleMedalChart> onScFriendRoleMedalChart;
    public static event Action<ScRoleRankChart> RoleRankChart;
    public static event Action<ScMyRoleRank> MyRoleRank;
    public static event Action<ScFriendRoleRankChart> FriendRoleRankChart;
    public static event Action<ScWeekKillChart> WeekKillChart;
    public static event Action<ScMyWeekKill> MyWeekKill;
    public static event Action<ScFriendWeekKillChart> FriendWeekKillChart;

    /// <summary>
    /// The role's fight statistics as the server last sent them.
    /// </summary>
    public static ScFightStat fightStat = new ScFightStat();

    /// <summary>
    /// Today's login reward: nothing to claim until the server says otherwise.
    /// </summary>
    public static ScDailyRewardInfo scDailyRewardInfo = new ScDailyRewardInfo(0, 1);

    /// <summary>
    /// Time.realtimeSinceStartup at which the next online reward can be claimed; -1 when none is
    /// scheduled.
    /// </summary>
    public static float nextOnlineRewardTime = -1;
    public static int nextOnlineRewardId;

    public static int greenHandProgress = int.MaxValue;

    /// <summary>
    /// The first-win tasks and the score reward as the server last sent them; null before.
    /// </summary>
    public static ScFightRewardInfo fightRewardInfo;
    public static ScScoreRewardInfo scoreRewardInfo;

    /// <summary>
    /// The month card's login reward of today.
    /// </summary>
    public static ScVipLoginReward LoginReward = new ScVipLoginReward();

    /// <summary>
    /// Sharing on a social network gives a reward now.
    /// </summary>
    public static bool isSnsRewarding;

    /// <summary>
    /// The role's gender as last set (0 or 1).
    /// </summary>
    public static int Gender = 1;

    /// <summary>
    /// The players the role invited, by role id.
    /// </summary>
    public static readonly Dictionary<int, DORSALIOInviteRoleInfo> DorsalioInvitees = new Dictionary<int, DORSALIOInviteRoleInfo>();

    static int lastRank = -1;
    static bool annouceShown;

    static UserManager()
    {
        onUserInfoLoaded += OnRankSynced;
    }

    public static bool isGreenHandFinished
    {
        get { return greenHandProgress >= GreenHandFinished; }
    }

    public static bool isGreenBuyCleared
    {
        get { return isGreenHandFinished; }
    }

    public static bool isGreenEquipCleared
    {
        get { return isGreenHandFinished && greenHandProgress != GreenEquipStep; }
    }

    /// <summary>
    /// A monthly member (month card holder).
    /// </summary>
    public static bool IsMember
    {
        get { return userInfo != null && userInfo.pro != null && userInfo.pro.monthcard > 0; }
    }

    /// <summary>
    /// Seconds left of the consecutive-recharge reward.
    /// </summary>
    public static int RechargeRewardRemainTime
    {
        get { return RechargeNonstopPanel.RemainTime; }
    }

    public static int RankPoint
    {
        get { return fightStat.rankpoint; }
    }

    /// <summary>
    /// The role played the beginner's fight through (kept on the device).
    /// </summary>
    public static bool isGreenFightFinished
    {
        get { return PlayerPrefs.GetInt("GreenFight" + GetUserId(), 0) != 0; }
    }

    public static void FinishGreenFight()
    {
        PlayerPrefs.SetInt("GreenFight" + GetUserId(), 1);
        if (refreshGreenFightStatus != null) refreshGreenFightStatus();
    }

    public static int VipStatus
    {
        get { return userInfo.pro.vipstatus; }
    }

    /// <summary>
    /// The day of the login rewards the role is at: today's, counted once it was claimed.
    /// </summary>
    public static int LoginDays
    {
        get { return scDailyRewardInfo.rewarded != 0 ? scDailyRewardInfo.accday : scDailyRewardInfo.accday + 1; }
    }

    public static int GetMoney()
    {
        return userInfo.money;
    }

    public static int GetExp()
    {
        return userInfo.pro.exp;
    }

    /// <summary>
    /// The role's medals: medal id to how many.
    /// </summary>
    public static Dictionary<int, int> GetMedals()
    {
        return userInfo.pro.medals ?? new Dictionary<int, int>();
    }

    /// <summary>
    /// How many medals the role won in all.
    /// </summary>
    public static int GetMetalCount()
    {
        int count = 0;
        foreach (int n in GetMedals().Values)
            count += n;
        return count;
    }

    public static int GetHornor()
    {
        return userInfo.diamond;
    }

    public static bool isOwner(int roleid)
    {
        return userInfo != null && userInfo.id == roleid;
    }

    /// <summary>
    /// The purse a price is paid from: gem (gold), honor (diamond) or game gold (money), the first
    /// one priced, as GameData.GetPrice picks it. Short of it, the player is told and false comes
    /// back.
    /// </summary>
    static bool CanPay(int gem, int honor, int gold)
    {
        if (gem > 0)
        {
            if (userInfo.gold >= gem)
                return true;
            GoRecharge dialog = DialogMgr.Load("GoRecharge") as GoRecharge;
            if (dialog != null)
                dialog.content.text = TextPool.Get(TextNotEnoughGem);
            return false;
        }
        if (honor > 0)
        {
            if (userInfo.diamond >= honor)
                return true;
            Callboard.Show(TextNotEnoughHonor);
            return false;
        }
        if (gold > 0 && userInfo.money < gold)
        {
            Callboard.Show(TextNotEnoughGold);
            return false;
        }
        return true;
    }

    public static bool CanBuy(Price price, int count)
    {
        return CanPay(price.gem * count, price.bloodGem * count, price.gold * count);
    }

    public static bool CanBuy(Price price, uint count)
    {
        return CanBuy(price, (int)count);
    }

    public static bool CanBuy(Price price)
    {
        return CanBuy(price, 1);
    }

    public static bool CanBuy(Gift gift)
    {
        return CanPay(gift.gem, gift.bloodGem, gift.gold);
    }

    public static bool CanBuy(VIPGift gift)
    {
        return CanPay(gift.gem, 0, 0);
    }

    public static bool CanBuy(Researcher researcher)
    {
        return CanPay(researcher.gem, researcher.bloodGem, researcher.gold);
    }

    /// <summary>
    /// Parts are paid with research points.
    /// </summary>
    public static bool CanBuy(Part part)
    {
        if (Strengthener.studyPoint >= part.price)
            return true;
        Callboard.Show(TextNotEnoughPoints);
        return false;
    }

    /// <summary>
    /// The shop row can be paid at the rate.
    /// </summary>
    public static bool CanBuy(Shop shop, float rate)
    {
        return CanBuy(shop, rate, false) >= 0;
    }

    public static bool CanBuy(Shop shop)
    {
        return CanBuy(shop, 1, false) >= 0;
    }

    /// <summary>
    /// What buying (or renewing) the shop row costs at the given rate, rounded up; -1 when it cannot
    /// be paid.
    /// </summary>
    public static int CanBuy(Shop shop, float rate, bool renew)
    {
        int price = renew ? shop.renewal : GameData.GetPrice(shop);
        int cost = Mathf.CeilToInt(price * rate);
        bool paid = shop.gem > 0 ? CanPay(cost, 0, 0)
            : shop.bloodGem > 0 ? CanPay(0, cost, 0)
            : CanPay(0, 0, cost);
        return paid ? cost : -1;
    }

    /// <summary>
    /// Repairs are paid in game gold.
    /// </summary>
    public static bool CanRepair(int cost)
    {
        return CanPay(0, 0, cost);
    }

    /// <summary>
    /// Medals counted by class; a medal's levelType is 1 gold, 2 silver, 3 bronze.
    /// </summary>
    public static MetalCount GetMetalCount(Dictionary<int, int> medals)
    {
        MetalCount count = new MetalCount();
        if (medals == null)
            return count;
        foreach (KeyValuePair<int, int> pair in medals)
        {
            Medal medal = CsRankMgr.instance.getMedal(pair.Key);
            if (medal == null)
                continue;
            switch (medal.levelType)
            {
                case 1: count.gold += pair.Value; break;
                case 2: count.silver += pair.Value; break;
                case 3: count.tong += pair.Value; break;
            }
        }
        return count;
    }

    static void OnRankSynced()
    {
        int rank = userInfo.pro.rank;
        if (lastRank >= 0 && rank != lastRank && RankChange != null)
            RankChange();
        lastRank = rank;
        // the rank-up shows for a level a sync raised, once the beginner guide is out of the way
        if (isGreenHandFinished && isGreenEquipCleared)
            CheckLevelUp();
    }

    /// <summary>
    /// Queues a level-up dialog for each level reached since the last one shown on this device.
    /// </summary>
    public static void CheckLevelUp()
    {
        string key = "ShownLevel" + GetUserId();
        int rank = GetRank();
        int shown = PlayerPrefs.GetInt(key, rank);
        if (rank > shown)
        {
            QueuedDialogImp<int> dialog = DialogMgr.Get("LevelUpDialog") as QueuedDialogImp<int>;
            if (dialog != null)
            {
                for (int level = shown + 1; level <= rank; level++)
                    dialog.SetData(level);
                DialogMgr.queueDialog(dialog);
            }
        }
        PlayerPrefs.SetInt(key, rank);
    }

    /// <summary>
    /// The announcements show once a session, after the beginner guide.
    /// </summary>
    public static void CheckShowAnnouce()
    {
        if (annouceShown || !isGreenHandFinished)
            return;
        annouceShown = true;
        DialogMgr.queueDialog("Annoncement");
    }

    /// <summary>
    /// A draw gave weapons: during the guide's equipping step, the guide shows how to equip them.
    /// </summary>
    public static void CheckTriggerEquip()
    {
        if (greenHandProgress == GreenEquipStep && GreenHandWizzard.instance != null)
            GreenHandWizzard.instance.Trigger(GreenEquipStep);
    }

    /// <summary>
    /// Offers the equipping help once per role, after the beginner guide.
    /// </summary>
    public static void TrytTriggerWeaponInstrument()
    {
        if (!isGreenHandFinished || PlayerPrefs.GetInt("TriggerEquip" + GetUserId(), 0) != 0)
            return;
        if (MainUI.mainUI != null && MainUI.mainUI.GetComponent<TriggerShopInstrument>() == null)
            MainUI.mainUI.gameObject.AddComponent<TriggerShopInstrument>();
    }

    /// <summary>
    /// Sends the guide step reached; false when there is no connection to send it on.
    /// </summary>
    public static bool UploadFreshStatus(int step)
    {
        if (!GsServer.Instance.IsConnected)
            return false;
        greenHandProgress = step;
        GsServer.Instance.Send(new CsFreshmanProgress(step));
        return true;
    }

    public static void OnSyncFreshStatus(int progress)
    {
        greenHandProgress = progress;
        if (freshStatusChanged != null) freshStatusChanged(progress);
    }

    public static void SwitchIcon(int iconid)
    {
        userInfo.pro.iconid = iconid;
        if (userIconChanged != null) userIconChanged(iconid);
    }

    public static void Response(ScChangeName ret)
    {
        if (ret.result != ScChangeName.ERR_SUCCESS)
        {
            Callboard.Show(TextRename + ret.result);
            return;
        }
        userInfo.pro.name = ret.rolename;
        if (UserNameChanged != null) UserNameChanged();
    }

    public static void Response(ScFightStat stat)
    {
        fightStat = stat;
    }

    public static void Response(ScDailyRewardInfo info)
    {
        scDailyRewardInfo = info;
    }

    public static void triggerDailyrewardGet(ScDailyRewardRet ret)
    {
        if (ret.successed != 0)
            scDailyRewardInfo = new ScDailyRewardInfo(ret.accday, 1);
        if (dailyrewardGet != null) dailyrewardGet(ret);
    }

    public static void Response(ScOnlineRewardInfo info)
    {
        nextOnlineRewardTime = info.remaintime < 0 ? -1 : Time.realtimeSinceStartup + info.remaintime;
        nextOnlineRewardId = info.rewardid;
        if (onOnlineRewardInfo != null) onOnlineRewardInfo();
    }

    public static void Response(ScRolePointChart chart)
    {
        if (RolePointChart != null) RolePointChart(chart);
    }

    public static void Response(ScMyRolePoint mine)
    {
        if (MyRolePoint != null) MyRolePoint(mine);
    }

    public static void Response(ScFriendRolePointChart chart)
    {
        if (FriendRolePointChart != null) FriendRolePointChart(chart);
    }

    public static void Response(ScRoleRaceChart chart)
    {
        if (RoleRaceChart != null) RoleRaceChart(chart);
    }

    public static void Response(ScMyRoleRace mine)
    {
        if (MyRoleRace != null) MyRoleRace(mine);
    }

    public static void Response(ScFriendRoleRaceChart chart)
    {
        if (FriendRoleRaceChart != null) FriendRoleRaceChart(chart);
    }

    public static void Response(ScRoleResearchChart chart)
    {
        if (RoleResearchChart != null) RoleResearchChart(chart);
    }

    public static void Response(ScMyRoleResearch mine)
    {
        if (MyRoleResearch != null) MyRoleResearch(mine);
    }

    public static void Response(ScFriendRoleResearchChart chart)
    {
        if (FriendRoleResearchChart != null) FriendRoleResearchChart(chart);
    }

    public static void Response(ScRoleMedalChart chart)
    {
        if (onScRoleMedalChart != null) onScRoleMedalChart(chart);
    }

    public static void Response(ScMyRoleMedal mine)
    {
        if (onScMyRoleMedal != null) onScMyRoleMedal(mine);
    }

    public static void Response(ScFriendRoleMedalChart chart)
    {
        if (onScFriendRoleMedalChart != null) onScFriendRoleMedalChart(chart);
    }

    public static void Response(ScRoleRankChart chart)
    {
        if (RoleRankChart != null) RoleRankChart(chart);
    }

    public static void Response(ScMyRoleRank mine)
    {
        if (MyRoleRank != null) MyRoleRank(mine);
    }

    public static void Response(ScFriendRoleRankChart chart)
    {
        if (FriendRoleRankChart != null) FriendRoleRankChart(chart);
    }

    public static void Response(ScWeekKillChart chart)
    {
        if (WeekKillChart != null) WeekKillChart(chart);
    }

    public static void Response(ScMyWeekKill mine)
    {
        if (MyWeekKill != null) MyWeekKill(mine);
    }

    public static void Response(ScFriendWeekKillChart chart)
    {
        if (FriendWeekKillChart != null) FriendWeekKillChart(chart);
    }

    /// <summary>
    /// A leaderboard's reward for the role's position.
    /// </summary>
    public static void Response(ScChartReward reward)
    {
        Callboard.Show(TextChartReward, reward.position, reward.gem, reward.bloodgem, reward.gold);
    }

    public static void Response(ScFightRewardInfo info)
    {
        fightRewardInfo = info;
        if (onFightRewardInfo != null) onFightRewardInfo(info);
    }

    public static void Response(ScGetFightReward reward)
    {
        Callboard.Show(TextFightReward, reward.gem);
    }

    public static void Response(ScScoreRewardInfo info)
    {
        scoreRewardInfo = info;
        if (onScoreRewardInfo != null) onScoreRewardInfo(info);
    }

    /// <summary>
    /// The score reward was claimed: it cannot be claimed again.
    /// </summary>
    public static void Response(ScGetScoreReward reward)
    {
        Callboard.Show(TextScoreReward);
        if (scoreRewardInfo == null)
            return;
        scoreRewardInfo.rewardstatu = 1;
        if (onScoreRewardInfo != null) onScoreRewardInfo(scoreRewardInfo);
    }

    public static void Response(ScGetOnlineReward reward)
    {
        if (reward.result == 0)
            Callboard.Show(TextOnlineReward, reward.gold, reward.bloodgem, reward.exp);
        else
            Callboard.Show(TextOnlineRewardFailed);
    }

    /// <summary>
    /// The month card's login reward: its dialog shows it; one the login brings before the main UI
    /// is up waits for the main UI.
    /// </summary>
    public static void Response(ScVipLoginReward reward)
    {
        LoginReward = reward;
        if (MainUI.mainUI == null)
            MainUI.QueueMainUIProtocol(reward);
        else
            DialogMgr.queueDialog("MonthCardPrize");
    }

    /// <summary>
    /// The medals won and not announced yet; the first is on the medal dialog or waits for it.
    /// </summary>
    static readonly Queue<int> medalsWon = new Queue<int>();

    /// <summary>
    /// A medal was won: counted, and its dialog shows it after the medals won before it.
    /// </summary>
    public static void Response(AddMedal add)
    {
        Dictionary<int, int> medals = userInfo.pro.medals;
        if (medals == null)
            userInfo.pro.medals = medals = new Dictionary<int, int>();
        int count;
        medals.TryGetValue(add.medal, out count);
        medals[add.medal] = count + 1;
        GetMedalDialog dialog = DialogMgr.Get("GetMedalDialog") as GetMedalDialog;
        if (dialog == null)
            return;
        medalsWon.Enqueue(add.medal);
        // the first one; or nothing shows or waits, the one waiting having gone with DialogMgr's queue
        if (medalsWon.Count == 1 || DialogMgr.IsEmpty && !dialog.gameObject.activeSelf)
            AnnounceMedal();
    }

    /// <summary>
    /// The medal dialog shows the first medal not announced yet. DialogMgr drops a dialog loaded
    /// while it is on screen, so the next medal is loaded once the dialog has faded out, a frame
    /// after DialogMgr has put it away.
    /// </summary>
    static void AnnounceMedal()
    {
        GetMedalDialog dialog = DialogMgr.Get("GetMedalDialog") as GetMedalDialog;
        if (dialog == null)
        {
            medalsWon.Clear();
            return;
        }
        dialog.id = medalsWon.Peek();
        UIWindow.onAnimationHide -= OnMedalHidden;
        UIWindow.onAnimationHide += OnMedalHidden;
        DialogMgr.queueDialog(dialog);
    }

    static void OnMedalHidden(GameObject go)
    {
        if (go.GetComponent<GetMedalDialog>() == null)
            return;
        UIWindow.onAnimationHide -= OnMedalHidden;
        medalsWon.Dequeue();
        if (medalsWon.Count > 0)
            ThreadSyncher.Enqueue(AnnounceMedal);
    }

    public static void Response(ScSetSex sex)
    {
        if (sex.roleid == GetUserId())
            Gender = sex.sex;
    }

    public static void Response(ScChannelGiftCode code)
    {
        Callboard.Show(TextGiftCode + code.result);
        if (ChannelGiftCode != null) ChannelGiftCode(code.result, code.cardid);
    }

    public static void Response(ScDORSALIOInvite invite)
    {
        DorsalioInvitees.Clear();
        foreach (DORSALIOInviteRoleInfo info in invite.invitees)
            DorsalioInvitees[info.roleid] = info;
        if (DORSALIOInviteChanged != null) DORSALIOInviteChanged();
    }

    public static void Response(ScDORSALIOInviteUpdate update)
    {
        DorsalioInvitees[update.info.roleid] = update.info;
        if (DORSALIOInviteChanged != null) DORSALIOInviteChanged();
    }

    /// <summary>
    /// The server refused a request; it tells no more.
    /// </summary>
    public static void ErrorType(com.syvanex.user.ErrorType error)
    {
        Callboard.Show(TextServerError);
    }

    public static void BroadcastRollingMessage(string content)
    {
        if (rollingMessageReceived != null) rollingMessageReceived(content);
    }

    public static void BroadcastGacha(int gachaid, string rolename)
    {
        GemGacha gacha = GameData.instance.GetGacha(gachaid);
        Item item = gacha != null ? GameData.instance.getItem(gacha.itemId) : null;
        BroadcastRollingMessage(TextPool.Get(TextGachaBrd, rolename, item != null ? item.name : string.Empty));
    }

    public static void Response(ScGunTransformBrd brd)
    {
        Item item = GameData.instance.getItem(brd.gunid);
        BroadcastRollingMessage(TextPool.Get(TextGunTransformBrd, brd.rolename, item != null ? item.name : string.Empty));
    }

    public static void Response(ScBuyGiftBrd brd)
    {
        Gift gift = GameData.instance.GetGift(brd.giftid);
        BroadcastRollingMessage(TextPool.Get(TextBuyGiftBrd, brd.rolename, gift != null ? gift.name : string.Empty));
    }

    public static void Response(ScMedalBrd brd)
    {
        Medal medal = CsRankMgr.instance.getMedal(brd.medalid);
        BroadcastRollingMessage(TextPool.Get(TextMedalBrd, brd.rolename, medal != null ? medal.name : string.Empty));
    }
}
