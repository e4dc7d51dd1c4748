using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Recharges, the honor exchange, cards and gift packs as the program runs them: logged in from the
/// launch scene against the game-server stand-in started in-process, in the MainUI scene the host
/// builds, through RechargeManager and ActivityManager; an order is paid only by the test's own call
/// to the stand-in's payment platform.
/// </summary>
[Collection("Game")]
public class RechargeTests : StandInTests
{
    const int RifleAmmo = 201001;

    /// <summary>The test build's delegate, noting the order it is asked to pay (and paying nothing).</summary>
    class AskedDelegate : DefaultDelegate
    {
        public string order;

        public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
        {
            base.TriggerBuy(itemName, rmb, serialID, serverId);
            order = serialID;
        }
    }

    /// <summary>Chooses a row of the shown exchange panel by its price.</summary>
    static void ChooseOffer(string price)
    {
        Click(UnityEngine.Object.FindObjectsOfType<RechargeItem>().First(r => r.costCount.text == price).recharge.gameObject);
    }

    /// <summary>Orders the first gem offer from the recharge window; the order the delegate was asked to pay.</summary>
    long Order(AskedDelegate payment)
    {
        RechargeManager.GoRecharge();
        WindowShown("RechargeWindow");
        return Order(payment, () => ChooseOffer("$6.00"));
    }

    /// <summary>The order the delegate was asked to pay for what the click bought.</summary>
    long Order(AskedDelegate payment, Action click)
    {
        payment.order = null;
        click();
        TickUntil(() => payment.order != null);
        Assert.Equal(new[] { long.Parse(payment.order) }, server.billing.Pending);
        return long.Parse(payment.order);
    }

    [Fact]
    public void AnUnpaidOrderBringsNoGemsAndOneTheTestPaysCreditsThemAndRaisesTheVipLevel()
    {
        LogIn("dave");
        var payment = new GameObject("Payment").AddComponent<AskedDelegate>();

        server.billing.PayTime = 0.2;
        Order(payment);
        Notified(5272);
        Assert.Empty(server.billing.Pending);
        Assert.Equal(0, UserManager.GetGem());
        Assert.Equal(0, RechargeData.vipLevelCurrent);

        server.billing.PayTime = 30;
        long order = Order(payment);
        Assert.True(server.billing.Pay(order));
        // the first recharge of the offer doubles its 60 gems; its 6 of cash reach VIP1
        TickUntil(() => UserManager.GetGem() == 120);
        Assert.False(server.billing.Pay(order));
        VipLevelUpDlg levelUp = DialogShown<VipLevelUpDlg>();
        Assert.Equal("1", levelUp.levelAfter.text);
        Assert.Equal(1, UserManager.VipStatus);
        Assert.True(RechargeManager.HasFirstRecharge);
        Assert.False(RechargeManager.IsDouble(0));
        Assert.Equal("120", GameObject.Find("MainUI/Camera/HeaderBar/goldCount").GetComponent<UILabel>().text);
    }

    [Fact]
    public void GemsBuyHonorAndWithoutThemTheClientOffersARechargeInstead()
    {
        LogIn("erin");
        RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
        WindowShown("RechargeWindow");
        ChooseOffer("10 gems");
        Click(GameObject.Find("ConfirmRecharge/confirm"));
        Assert.Equal(TextPool.Get(3001), DialogShown<GoRecharge>().content.text);

        DialogMgr.HideAndClear(DialogMgr.currentDialog);
        server.SetGems(500);
        TickUntil(() => UserManager.GetGem() == 500);
        ChooseOffer("10 gems");
        Click(GameObject.Find("ConfirmRecharge/confirm"));
        TickUntil(() => UserManager.GetHornor() == 100);
        Assert.Equal(490, UserManager.GetGem());
        Notified(TextPool.Get(5265, 10, 100));
        Assert.Equal("100", GameObject.Find("MainUI/Camera/HeaderBar/diamondCount").GetComponent<UILabel>().text);
    }

    [Fact]
    public void AMonthCardIsPaidThroughThePlatformAndOnlyAPaidOneRunsThirtyDaysAndMakesTheRoleAMember()
    {
        LogIn("fay");
        var payment = new GameObject("Payment").AddComponent<AskedDelegate>();
        Open("WeekCardWindow");
        WeekCardWindow window = (WeekCardWindow)WindowMgr.current;
        Click(window.monthCard.gameObject);
        TickUntil(() => window.monthPanel.activeSelf);
        Assert.Equal("$25.00", window.monthCardPriceLabel.text);

        // the delegate pays nothing: no card, no gems spent
        server.billing.PayTime = 0.2;
        Order(payment, () => Click(window.buy));
        Notified(5272);
        Assert.Equal(0, ActivityManager.leftMonthCardTime());
        Assert.False(UserManager.IsMember);
        Assert.Equal(0, UserManager.GetGem());

        server.billing.PayTime = 30;
        Assert.True(server.billing.Pay(Order(payment, () => Click(window.buy))));
        TickUntil(() => window.leftTimeMonthGo.activeSelf && UserManager.IsMember);
        Assert.InRange(ActivityManager.leftMonthCardTime(), 30 * 86400 - 60, 30 * 86400);
        Assert.Matches("^(29|30)d ", window.leftTimeMonthLabel.text);
        // today's prize of 20 gems and 200 honor
        TickUntil(() => UserManager.LoginReward.addgem == 20);
        Assert.Equal(200, UserManager.GetHornor());
        Assert.Equal(20, UserManager.GetGem());
        Assert.True(DepotManager.Contains(110001));
        // the items got show first, then the prize
        Dialog shown;
        while (!((shown = DialogShown<Dialog>()) is MonthCardPrizeDlg))
            DialogMgr.Hide(shown);
        Assert.Equal("20", ((MonthCardPrizeDlg)shown).gemCount.text);

        // the same day's next login gives no prize again
        GsServer.Instance.Close();
        UserManager.LoginReward = new com.syvanex.shop.ScVipLoginReward();
        LogIn("fay");
        Assert.True(ActivityManager.leftMonthCardTime() > 0 && UserManager.IsMember);
        Assert.Equal(20, UserManager.GetGem());
        Assert.Equal(0, UserManager.LoginReward.addgem);
    }

    [Fact]
    public void AGiftPackIsForVipsAndBoughtItsContentsLandInThePackage()
    {
        LogIn("gus");
        var payment = new GameObject("Payment").AddComponent<AskedDelegate>();
        server.SetGems(500);
        TickUntil(() => UserManager.GetGem() == 500);
        Click(GameObject.Find("MainUI/MainWindow/vipGift"));
        WindowShown("ActivityForm");
        PackPanel packs = Find<PackPanel>();
        TickUntil(() => packs.info.text == "A rifle with its rounds.");
        Click(packs.buyPack.gameObject);
        Notified(589);

        server.billing.Pay(Order(payment));
        TickUntil(() => UserManager.VipStatus == 1);
        DialogMgr.HideAndClear(DialogMgr.currentDialog);
        WindowMgr.GoBack();
        WindowShown("ActivityForm");
        Click(packs.buyPack.gameObject);
        TickUntil(() => ActivityManager.HasGift(1) && DepotManager.Contains(RifleAmmo));
        Assert.Equal(60, DepotManager.packageItems[RifleAmmo].subcount);
        Assert.Equal(500 + 120 - 30, UserManager.GetGem());
        Assert.True(GameObject.Find("Pack0/Owned") != null);
    }
}
