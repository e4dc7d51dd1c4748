using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.login;
using com.syvanex.shop;
using com.syvanex.user;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The prize window's and the gacha's requests as ActivityManager and the screens send them, on
/// the real GsServer logged in to the game-server stand-in started in-process, which answers
/// from the client's own tables and its activities.txt.
/// </summary>
[Collection("Game")]
public class ActivityTests : StandInTests
{
    public ActivityTests()
    {
        LoadTables();
        // the scenes of the login stand in blank: the main UI holds only the notice board
        Engine.RegisterScene("ChooseRole", () => { });
        Engine.RegisterScene("MainUI", () => Notices.Build(new GameObject("MainUI")));
        UserManager.scDailyRewardInfo = new ScDailyRewardInfo(0, 1);
    }

    /// <summary>A new account logs in and creates its role, as the ChooseRole scene sends it.</summary>
    void NewRole(string name)
    {
        Launched(name);
        SdkHandler.Instance.SdkLoginSuccess();
        TickUntil(() => Application.loadedLevelName == "ChooseRole");
        GsServer.Instance.Send(new CsCreateRole(name, 1, 1, 3, 0));
        // the day's state arrived with the login: today's login reward not taken yet
        TickUntil(() => Application.loadedLevelName == "MainUI" && HUDMsgManager.Instance != null && UserManager.scDailyRewardInfo.rewarded == 0);
    }

    /// <summary>Puts away the modal and the dialog the login or a purchase left in front.</summary>
    static void FrontCleared()
    {
        ModalMgr.HideAll();
        if (DialogMgr.currentDialog != null)
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
    }

    [Fact]
    public void AGemPullLandsInTheDepotAndItsTaskRewardIsTakenOnce()
    {
        Scenes.Register();
        Engine.RegisterScene("ChooseRole", () => { });
        NewRole("ann");
        IList<int> prizes = null;
        Action<IList<int>> onPrize = p => prizes = p;
        ActivityManager.GachaPrize += onPrize;
        try
        {
            // the gem pool is drawn from VIP 1, which only a paid order brings: the test pays it
            RechargeManager.Recharge(0);
            TickUntil(() => server.billing.Pending.Length == 1);
            Assert.True(server.billing.Pay(server.billing.Pending[0]));
            TickUntil(() => UserManager.VipStatus == 1 && UserManager.GetGem() == 120);
            FrontCleared();
            Open("GachaWindow");
            // a new role's first gem draw is the free one
            Click(((GachaWindow)WindowMgr.current).superDraw1);
            TickUntil(() => prizes != null);
            Assert.Equal(120, UserManager.GetGem());
            var prize = GameData.instance.GetGacha(Assert.Single(prizes));
            Assert.Contains(prize.type, new[] { 2, 3 });
            TickUntil(() => DepotManager.Contains(prize.itemId));

            // the pull finished the task "Lucky draw": its 200 gold are taken once
            var task = GameData.instance.GetDailyTask(1);
            TickUntil(() => ActivityManager.GetDailyTaskProgress(1) == task.times);
            int money = UserManager.GetMoney();
            ActivityManager.RequestDailyTaskReward(1);
            TickUntil(() => ActivityManager.GetDailyTaskProgress(1) < 0);
            TickUntil(() => UserManager.GetMoney() == money + task.goldReward);
            ActivityManager.RequestDailyTaskReward(1);
            Notified(5125);
            Assert.Equal(money + task.goldReward, UserManager.GetMoney());
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
        }
    }

    [Fact]
    public void AClaimInThePrizeWindowShowsItsRewardOnceAfterTheTaskTabWasShownTwice()
    {
        Scenes.Register();
        Engine.RegisterScene("ChooseRole", () => { });
        // "Time well spent": an online reward, ready at once
        server.Activities.onlineSeconds = 0;
        NewRole("hal");
        GsServer.Instance.Send(new CsGetOnlineReward());
        TickUntil(() => ActivityManager.GetDailyTaskProgress(2) == 1);
        FrontCleared();
        int honor = UserManager.GetHornor();

        // the task tab opens with the window, then again after the prize tab
        Open("PrizeWindow");
        var prizes = (PrizeWindow)WindowMgr.current;
        Click(prizes.prizeGet.gameObject);
        Click(prizes.taskGet.gameObject);
        Click(Shown<TaskEntry>(e => e.data.task.id == 2 && e.obtain.activeSelf).obtain);
        // it shows the task's reward, its honor alone, and the honor comes
        var reward = DialogShown<AccountRewardDialog>();
        string named = GameData.instance.GetDailyTask(2).honorReward.ToString();
        Shown<OnlinePrizeItem>(i => i.count.text == named);
        Assert.Equal(new[] { named }, reward.GetComponentsInChildren<OnlinePrizeItem>().Select(i => i.count.text));
        Click(reward.confirm);
        TickUntil(() => DialogMgr.currentDialog == null && UserManager.GetHornor() == honor + int.Parse(named));
    }

    [Fact]
    public void AFreeHonorDrawIsOfferedTakenAndThenWaitsItsTime()
    {
        Scenes.Register();
        Engine.RegisterScene("ChooseRole", () => { });
        NewRole("ivy");
        IList<int> prizes = null;
        Action<IList<int>> onPrize = p => prizes = p;
        ActivityManager.GachaPrize += onPrize;
        try
        {
            // the day's free draws of activities.txt, the first at once
            Open("GachaWindow");
            var gacha = (GachaWindow)WindowMgr.current;
            string free = TextPool.GetConcept(107);
            TickUntil(() => gacha.commonPriceValue.text == free);
            Assert.Equal(5, ActivityManager.GachaCommonFrees);

            // taken without honor, it gives its prize, counts for "Lucky draw", and the next one waits
            Click(gacha.commonDraw);
            TickUntil(() => prizes != null && ActivityManager.GachaCommonFrees == 4);
            Assert.Equal(1, GameData.instance.GetGacha(Assert.Single(prizes)).type);
            Assert.Equal(0, UserManager.GetHornor());
            TickUntil(() => ActivityManager.GetDailyTaskProgress(1) == 1);
            TickUntil(() => gacha.commonPriceValue.text != free);
            Assert.True(ActivityManager.GachaCommonRemain > 0);
            ActivityManager.HonorGacha(0, false);
            Notified(5080 + ScGachaFailRes.ERR_CD);
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
        }
    }

    [Fact]
    public void TheLoginRewardIsTakenOnceADayAndTheOnlineRewardNotBeforeItsTime()
    {
        NewRole("cat");
        var taken = new List<ScDailyRewardRet>();
        Action<ScDailyRewardRet> onTaken = ret => taken.Add(ret);
        UserManager.dailyrewardGet += onTaken;
        try
        {
            Assert.Equal(1, UserManager.LoginDays);
            GsServer.Instance.Send(new CsGetDailyReward());
            GsServer.Instance.Send(new CsGetDailyReward());
            TickUntil(() => taken.Count == 2);
            Assert.Equal(new[] { 1, 0 }, taken.Select(t => t.successed));
            Assert.Equal(20, UserManager.GetGem());
            Assert.Equal(1, UserManager.LoginDays);

            // the first online reward comes after the wait activities.txt gives it
            Assert.True(UserManager.nextOnlineRewardTime > Time.realtimeSinceStartup);
            GsServer.Instance.Send(new CsGetOnlineReward());
            Notified(5123);
            Assert.Equal(1, UserManager.nextOnlineRewardId);
        }
        finally
        {
            UserManager.dailyrewardGet -= onTaken;
        }
    }

    [Fact]
    public void ASpinCostsItsGemsAndGivesItsPrizeUntilTheGemsRunOut()
    {
        NewRole("dan");
        GsServer.Instance.Send(new CsGetDailyReward());
        TickUntil(() => UserManager.GetGem() == 20);
        int spins = 0;
        Action onSpun = () => spins++;
        ActivityManager.LotteryDone += onSpun;
        try
        {
            // each spin takes the 10 gems of LotteryPrice 1 and gives its item, or the pool's gems
            int gems = 20;
            while (gems >= 10)
            {
                int spun = spins;
                ActivityManager.GoGemLottery(RoulettePlate.Type.Normal);
                TickUntil(() => spins == spun + 1);
                var won = ActivityManager.mylotterys[0];
                var prize = GameData.instance.GetGemLottery(won.id);
                gems += won.value - 10;
                TickUntil(() => UserManager.GetGem() == gems);
                if (prize.itemNum > 0)
                    TickUntil(() => DepotManager.Contains(prize.item));
            }

            // short of the price, a spin is refused and nothing is won
            int before = spins;
            ActivityManager.GoGemLottery(RoulettePlate.Type.Normal);
            Notified(5125);
            Assert.Equal(before, spins);
        }
        finally
        {
            ActivityManager.LotteryDone -= onSpun;
        }
    }

    [Fact]
    public void ARedPacketIsTakenOnceAndItsTicketsBuyFromTheExchange()
    {
        NewRole("eve");
        Peer other = Peer("fay", ticks: false);
        HongbaoData packet = null;
        int got = -1;
        Action<HongbaoData> onPacket = p => packet = p;
        Action<int> onGot = n => got = n;
        ActivityManager.RedPacket += onPacket;
        ActivityManager.RedPacketRet += onGot;
        try
        {
            int id = server.HandOutRedPacket(50);
            TickUntil(() => packet != null);
            Assert.Equal(id, packet.data.hongbaoid);
            Assert.Equal(id, other.Expect<ScHongbaoBrd>().hongbaoid);
            GsServer.Instance.Send(new CsGetHongbao(id));
            TickUntil(() => got == 50 && ActivityManager.exchangeTickets == 50);
            other.Send(new CsGetHongbao(id));
            Assert.Equal(0, other.Expect<ScGetHongbao>().ticket);

            // 20 tickets buy row 2's gold; row 3 asks more than is left
            int money = UserManager.GetMoney();
            ActivityManager.GoExchange(GameData.instance.GetlotteryExchange(2));
            TickUntil(() => ActivityManager.exchangeTickets == 30 && UserManager.GetMoney() == money + 500);
            ActivityManager.GoExchange(GameData.instance.GetlotteryExchange(3));
            Assert.True(Noticed(5090));
        }
        finally
        {
            ActivityManager.RedPacket -= onPacket;
            ActivityManager.RedPacketRet -= onGot;
        }
    }

    [Fact]
    public void TheAnnouncementsLoadTheServersNotices()
    {
        NewRole("gus");
        bool loaded = false;
        Action onLoaded = () => loaded = NoticeManager.dynamicNotices.Count == 2;
        NoticeManager.NoticeLoaded += onLoaded;
        try
        {
            Assert.True(NoticeManager.RequestDynmic(false));
            TickUntil(() => loaded);
            Assert.Equal("Double gold weekend", NoticeManager.dynamicNotices[1].name);
            Assert.Equal(20, NoticeManager.dynamicNotices[1].weight);
        }
        finally
        {
            NoticeManager.NoticeLoaded -= onLoaded;
        }
    }

    [Fact]
    public void APullWithoutTheGemsIsRefusedWithTheClientsMessage()
    {
        NewRole("ben");
        IList<int> prizes = new List<int>();
        Action<IList<int>> onPrize = p => prizes = p;
        ActivityManager.GachaPrize += onPrize;
        try
        {
            ActivityManager.GemGacha(10, false);
            TickUntil(() => prizes == null);
            Assert.True(Noticed(5080 + com.syvanex.shop.ScGachaFailRes.ERR_NO_GEM));
            Assert.False(ActivityManager.GachaAgaining);
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
        }
    }
}
