using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.io;
using com.syvanex.shop;

/// <summary>
/// Recharging gems and the shop's sales: the recharge offers the server lists, the first-recharge
/// double reward, and the shop rows on sale.
/// </summary>
public static class RechargeManager
{
    /// <summary>
    /// Texts told when gems were exchanged for honor, and when a recharge went through or failed
    /// (5270 + ScAddCashRes result).
    /// </summary>
    const int TextHonorExchanged = 5265;
    const int TextRecharge = 5270;

    static readonly List<CashItem> cashItems = new List<CashItem>();

    /// <summary>
    /// The honor offers: gems paid and honor got; the server knows each by its position (from 1).
    /// </summary>
    public static readonly RechargeInfo[] rechargeHonor =
    {
        new RechargeInfo { payValue = 10, destValue = 100 },
        new RechargeInfo { payValue = 50, destValue = 550 },
        new RechargeInfo { payValue = 100, destValue = 1200 },
        new RechargeInfo { payValue = 200, destValue = 2500, hot = 1 },
        new RechargeInfo { payValue = 500, destValue = 6500 },
        new RechargeInfo { payValue = 1000, destValue = 14000 }
    };

    /// <summary>
    /// Shop row id to its sale.
    /// </summary>
    static readonly Dictionary<int, ShopDiscountInfo> sales = new Dictionary<int, ShopDiscountInfo>();

    /// <summary>
    /// Cash items whose first-recharge double reward was already used.
    /// </summary>
    static readonly List<int> usedDoubles = new List<int>();

    /// <summary>
    /// The card sold for money whose order the server has not sent yet.
    /// </summary>
    static Card orderedCard;

    /// <summary>
    /// The gem offers, in the server's order.
    /// </summary>
    public static RechargeInfo[] rechargeGems = new RechargeInfo[0];

    /// <summary>
    /// Told when the gem offers change; one listener, the panel shown.
    /// </summary>
    public static Action rechargeInfoChanged;

    public static bool HasFirstRecharge { get; private set; }

    public static event Action FirstRechargeChanged;

    /// <summary>
    /// The whole sale list arrived.
    /// </summary>
    public static event Action SaleNoticed;

    /// <summary>
    /// One shop row's sale started or ended.
    /// </summary>
    public static event Action<int> SaleChanged;

    /// <summary>
    /// Opens the recharge window on its gem tab.
    /// </summary>
    public static void GoRecharge(bool pushHistory = true)
    {
        RechargeWindow window = WindowMgr.GetWindow("RechargeWindow") as RechargeWindow;
        if (window == null)
            return;
        window.tab = RechargeWindow.Tab.Recharge;
        WindowMgr.Show(window, pushHistory, false);
    }

    /// <summary>
    /// Opens the recharge window on a tab.
    /// </summary>
    public static void ShowRecharge(RechargeWindow.Tab tab)
    {
        RechargeWindow window = WindowMgr.GetWindow("RechargeWindow") as RechargeWindow;
        if (window == null)
            return;
        window.tab = tab;
        WindowMgr.Show(window, true, false);
    }

    public static void ShowRechargeWindow(bool pushHistory)
    {
        GoRecharge(pushHistory);
    }

    /// <summary>
    /// Exchanges gems for the honor offer at index; short of gems, the player is offered a
    /// recharge instead.
    /// </summary>
    public static void ExchangeHonor(int index)
    {
        if (UserManager.CanBuy(new Price { gem = rechargeHonor[index].payValue }))
            GsServer.Instance.Send(new CsRechargeHonor(index + 1));
    }

    /// <summary>
    /// Orders the gem offer at index; the payment goes through the platform once the server sends
    /// the order.
    /// </summary>
    public static void Recharge(int index)
    {
        GsServer.Instance.Send(new CsAddCashReq(cashItems[index].itemid));
    }

    /// <summary>
    /// The offer at index still doubles its gems as a first recharge.
    /// </summary>
    public static bool IsDouble(int index)
    {
        if (index < 0 || index >= cashItems.Count)
            return false;
        CashItem item = cashItems[index];
        return item.firstdouble != 0 && !usedDoubles.Contains(item.itemid);
    }

    /// <summary>
    /// The share of the price paid for a shop row: its sale (discount in percent of the price) when
    /// the role's VIP level allows it, else 1.
    /// </summary>
    public static float GetFinalSaleRate(Shop shop)
    {
        ShopDiscountInfo sale;
        if (!sales.TryGetValue(shop.id, out sale))
            return 1f;
        if (sale.needvip > UserManager.userInfo.pro.vipstatus)
            return 1f;
        return sale.discount / 100f;
    }

    public static bool containsSaleItems()
    {
        return sales.Count > 0;
    }

    /// <summary>
    /// Rows on sale come first, then hot rows, each kept in table order.
    /// </summary>
    public static LinkedList<Shop> SortItems(LinkedList<Shop> shops, int itemGroup)
    {
        List<Shop> ordered = new List<Shop>(shops);
        List<Shop> sorted = new List<Shop>();
        sorted.AddRange(ordered.FindAll(s => sales.ContainsKey(s.id)));
        sorted.AddRange(ordered.FindAll(s => !sales.ContainsKey(s.id) && s.hot));
        sorted.AddRange(ordered.FindAll(s => !sales.ContainsKey(s.id) && !s.hot));
        return new LinkedList<Shop>(sorted);
    }

    public static void Response(ScCashListUpdate update)
    {
        int index = cashItems.FindIndex(c => c.itemid == update.cashitem.itemid);
        if (index < 0)
            cashItems.Add(update.cashitem);
        else
            cashItems[index] = update.cashitem;

        rechargeGems = cashItems.ConvertAll(c => new RechargeInfo
        {
            payValue = c.needrmb,
            destValue = c.gold,
            destGift = c.giftgold,
            hot = c.hot
        }).ToArray();
        if (rechargeInfoChanged != null) rechargeInfoChanged();
    }

    public static void Response(ScFirstAddCashSync sync)
    {
        HasFirstRecharge = sync.status != 0;
        usedDoubles.Clear();
        if (sync.used != null)
            usedDoubles.AddRange(sync.used);
        if (FirstRechargeChanged != null) FirstRechargeChanged();
    }

    public static void Response(ScShopDiscountInfo info)
    {
        sales.Clear();
        foreach (ShopDiscountInfo sale in info.items)
            sales[sale.shopitemid] = sale;
        if (SaleNoticed != null) SaleNoticed();
    }

    public static void Response(ScShopDiscountAdd add)
    {
        sales[add.iteminfo.shopitemid] = add.iteminfo;
        if (SaleChanged != null) SaleChanged(add.iteminfo.shopitemid);
    }

    public static void Response(ScShopDiscountRemove remove)
    {
        sales.Remove(remove.shopitemid);
        if (SaleChanged != null) SaleChanged(remove.shopitemid);
    }

    public static void Response(ScRechargeHonor ret)
    {
        Callboard.Show(TextHonorExchanged, ret.usegold, ret.honor);
    }

    /// <summary>
    /// Orders a card sold for money; the server opens its order as a recharge's, naming the card.
    /// </summary>
    public static void OrderCard(Card card)
    {
        orderedCard = card;
        GsServer.Instance.Send(new CsBuyCard(card.id));
    }

    /// <summary>
    /// The server made the order: the platform takes the payment, of the card ordered or of the offer.
    /// </summary>
    public static void Response(ScAddCashOrderInfo order)
    {
        string serial = order.orderid.ToString();
        if (orderedCard != null && orderedCard.id == order.cashitemid)
        {
            ThirdPartyDelegate.Instance.TriggerBuy(orderedCard.name, orderedCard.price, serial, GsServer.Instance.serverId);
            orderedCard = null;
            return;
        }
        CashItem item = cashItems.Find(c => c.itemid == order.cashitemid);
        if (item == null)
            return;
        ThirdPartyDelegate.Instance.TriggerBuy(item.itemid.ToString(), item.needrmb, serial, GsServer.Instance.serverId);
    }

    public static void Response(ScAddCashRes res)
    {
        Callboard.Show(TextRecharge + res.result);
    }

    /// <summary>
    /// The payment platform tells an order (its id, as text) went through.
    /// </summary>
    public static void Response(Octets info)
    {
        ThirdPartyDelegate.Instance.ConfirmLastPurchase(System.Text.Encoding.UTF8.GetString(info.getBytes()));
    }
}
