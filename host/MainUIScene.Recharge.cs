using UnityEngine;
using static Scenes;

/// <summary>
/// The parts of the recharge screens: the recharge window's offers, cards and VIP bar, the buttons
/// of the recharge and VIP dialogs, and the card window's tabs and prizes.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>The offer slots of the recharge window's gem panel, one for each offer the server lists.</summary>
    const int GemOffers = 6;

    /// <summary>The prize cells of a card's panel.</summary>
    const int CardPrizes = 2;

    static bool FurnishRecharge(Component screen)
    {
        switch (screen)
        {
            case RechargeWindow recharge:
                FurnishRechargeWindow(recharge);
                return true;
            case RechargePrompt prompt:
                ToolButton(prompt.gameObject, "confirm", "Yes");
                ToolButton(prompt.gameObject, "Cancel", "No");
                return true;
            case CheckVipDialog vip:
                vip.prev = ToolButton(vip.gameObject, "prev", "<");
                vip.next = ToolButton(vip.gameObject, "next", ">");
                vip.close = Scenes.Button(vip.gameObject, "close", "Close");
                vip.buy = Scenes.Button(vip.gameObject, "buy", "Recharge");
                return true;
            case VipLevelUpDlg levelUp:
                levelUp.confirm = Scenes.Button(levelUp.gameObject, "confirm", "OK");
                levelUp.check = Scenes.Button(levelUp.gameObject, "check", "Check VIP");
                return true;
            case MonthCardPrizeDlg prize:
                prize.confirm = Scenes.Button(prize.gameObject, "confirm", "Take").AddComponent<UIButton>();
                return true;
            case FirstRechargeDialog first:
                first.confirm = Scenes.Button(first.gameObject, "confirm", "Recharge now");
                first.close = Scenes.Button(first.gameObject, "close", "Close");
                return true;
            case WeekCardWindow cards:
                FurnishCardWindow(cards);
                return true;
        }
        return false;
    }

    /// <summary>A button of a dialog's toolbar, which calls the dialog's "on" + its name.</summary>
    static GameObject ToolButton(GameObject dialog, string name, string caption)
    {
        var button = Scenes.Button(dialog, name, caption);
        button.AddComponent<UIImageButton>();
        return button;
    }

    /// <summary>
    /// The gem panel with its offers, the month and week cards and the first-recharge button, the
    /// honor panel with RechargeManager's honor offers, the tabs between them and the VIP bar.
    /// </summary>
    static void FurnishRechargeWindow(RechargeWindow window)
    {
        var go = window.gameObject;
        window.recharge = Scenes.Button(go, "recharge", "Buy gems").AddComponent<UIImageButton>();
        window.exchangeGold = Scenes.Button(go, "exchangeGold", "Buy honor").AddComponent<UIImageButton>();

        var gems = Holder(go, "rechargePanel", typeof(GemExchangePanel)).GetComponent<GemExchangePanel>();
        window.rechargePanel = gems;
        gems.rechageItems = Offers(gems.gameObject, GemOffers);
        gems.monthCard = RechargeCard(gems.gameObject, "monthCard", (int)CardType.ForEver);
        gems.weekCard = RechargeCard(gems.gameObject, "weekCard", (int)CardType.WeekB);
        // the designer's button message calls the panel's first-recharge handler
        var first = Scenes.Button(gems.gameObject, "firstRecharge", "First recharge gift").AddComponent<UIButtonMessage>();
        first.target = gems.gameObject;
        first.functionName = "onFirstRecharge";

        var honor = Holder(go, "exchangeHonorPanel", typeof(HornorExchangePanel)).GetComponent<HornorExchangePanel>();
        window.exchangeHonorPanel = honor;
        honor.rechageItems = Offers(honor.gameObject, RechargeManager.rechargeHonor.Length);

        var bar = Holder(go, "vipLevelPanel", typeof(VipLevelPanel)).GetComponent<VipLevelPanel>();
        bar.check = Scenes.Button(bar.gameObject, "check", "VIP").AddComponent<UIButton>();
    }

    /// <summary>
    /// Offer rows: the price is on the button that buys, so "click PRICE" chooses the offer; the
    /// gift mark is the child RechargeItem looks up.
    /// </summary>
    static RechargeItem[] Offers(GameObject panel, int count)
    {
        var items = new RechargeItem[count];
        for (int i = 0; i < count; i++)
        {
            var row = Child(panel, "Offer" + (i + 1), true);
            Child(row, "GiftIcon", true).AddComponent<UISprite>();
            items[i] = row.AddComponent<RechargeItem>();
            var buy = Child(row, "recharge", true);
            buy.AddComponent<BoxCollider>();
            items[i].recharge = buy.AddComponent<UIButton>();
            items[i].costCount = Label(buy, "costCount", null);
        }
        return items;
    }

    /// <summary>A card tile: its picture opens the card window, its price button buys it.</summary>
    static RechargeCard RechargeCard(GameObject panel, string name, int cardId)
    {
        var tile = Child(panel, name, true).AddComponent<RechargeCard>();
        tile.cardId = cardId;
        var buy = Child(tile.gameObject, "recharge", true);
        buy.AddComponent<BoxCollider>();
        tile.recharge = buy.AddComponent<UIButton>();
        tile.costCount = Label(buy, "costCount", null);
        tile.texture = Child(tile.gameObject, "texture", true).AddComponent<UISprite>();
        return tile;
    }

    /// <summary>
    /// The card tabs, the buy button with its caption, and each card's panel with its prize cells
    /// and the time left of a running card.
    /// </summary>
    static void FurnishCardWindow(WeekCardWindow window)
    {
        var go = window.gameObject;
        window.weekCardB = Scenes.Button(go, "weekCardB", "Week card").AddComponent<UIButton>();
        window.monthCard = Scenes.Button(go, "monthCard", "Month card").AddComponent<UIButton>();
        window.buy = Child(go, "buy", true);
        window.buy.AddComponent<BoxCollider>();
        Label(window.buy, "Label", null);
        window.weekBPanel = Child(go, "weekBPanel", true);
        window.weekBPrizes = PrizeCells(window.weekBPanel);
        window.monthPanel = Child(go, "monthPanel", true);
        window.monthPrizes = PrizeCells(window.monthPanel);
        window.leftTimeWeekBGo = Child(go, "leftTimeWeekBGo", false);
        window.leftTimeWeekBLabel = Label(window.leftTimeWeekBGo, "leftTimeWeekBLabel", null);
        window.leftTimeMonthGo = Child(go, "leftTimeMonthGo", false);
        window.leftTimeMonthLabel = Label(window.leftTimeMonthGo, "leftTimeMonthLabel", null);
    }

    static CardPrizeCell[] PrizeCells(GameObject panel)
    {
        var cells = new CardPrizeCell[CardPrizes];
        for (int i = 0; i < cells.Length; i++)
        {
            var cell = Holder(panel, "Prize" + (i + 1), typeof(BoxCollider), typeof(CardPrizeCell)).GetComponent<CardPrizeCell>();
            cell.itemName = Label(cell.gameObject, "itemName", null);
            cell.leftTime = Label(cell.gameObject, "leftTime", null);
            cells[i] = cell;
        }
        return cells;
    }
}
