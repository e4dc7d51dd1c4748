/*
 * Finds package items that expire within 23 hours and shows them in a dialog that offers a way to
 * get more. Collect refills the shared static itemids list, TryNotice checks that list to decide
 * whether to queue the dialog, RenderTask later hands the same list to the list view, and
 * OnDisable empties it. The buy button chooses where to go by testing the selected id against
 * card, lottery, exchange and shop data, in that order.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using com.syvanex.item;

public class TimeLimit : Dialog
{
    public GameObject close;
    public GameObject buy;
    public TimeLimitList list;

    /// <summary>
    /// Collect and OnDisable both clear this list, and RenderTask passes this same instance to the
    /// list view.
    /// </summary>
    public readonly static List<IntWraper> itemids = new List<IntWraper>();

    public static List<IntWraper> Collect()
    {
        itemids.Clear();

        foreach (Item item in DepotManager.packageItems.Values)
        {
            com.syvanex.data.Item data = GameData.instance.getItem(item.id);
            // Only items with a positive maxTime that GameData also reports as time items are
            // checked for their remaining time.
            if (data.maxTime > 0 && GameData.instance.IsTimeItem(item.id))
            {
                int leftTime = ActivityManager.GetLeftTime(item.desttime);
                // 23 * 3600 is 82800 seconds, so an item with 82799 seconds left is collected and
                // one with 82800 is not.
                if (leftTime < 23 * 3600)
                {
                    itemids.Add(item.id);
                }
            }
        }

        return itemids;
    }

    public static void TryNotice()
    {
        // The counter is raised before collecting, so the notice is used up even when no item
        // qualifies, and later calls return at once while it stays above zero.
        if (UserPrompts.TimeLimitNotices > 0) return;

        UserPrompts.TimeLimitNotices++;

        Collect();
        if (itemids.Count > 0)
        {
            DialogMgr.queueDialog("TimeLimitItem");
        }
    }

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(buy).onClick += OnBuy;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(RenderTask());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        itemids.Clear();
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnBuy(GameObject go)
    {
        // With no selection, or with a selected id that matches none of the four lookups, control
        // falls through to opening the shop window.
        if (list.selectedItem != null)
        {
            IntWraper id = list.selectedItem.data;

            var card = GameData.instance.GetCard(id);
            if (card != null)
            {
                WeekCardWindow w = (WeekCardWindow)WindowMgr.GetWindow("WeekCardWindow");
                w.selectCardId = card.id;
                WindowMgr.Show(w);
                DialogMgr.HideAndClear(this);
                return;
            }

            var lottery = GameData.instance.GetItemLottery(id);
            if (lottery != null)
            {
                WindowMgr.LoadWindow("RouletteWindow");
                DialogMgr.HideAndClear(this);
                return;
            }

            var exchange = GameData.instance.GetItemExchange(id);
            if (exchange != null)
            {
                WindowMgr.LoadWindow("RouletteWindow");
                // Unlike the other branches, this one clears the queue and loads ExchangeDialog
                // without calling HideAndClear on this dialog.
                DialogMgr.ClearQueue();
                DialogMgr.Load("ExchangeDialog");
                return;
            }

            var shop = GameData.instance.GetItemShop(id);
            if (shop != null)
            {
                ShopWindow w = (ShopWindow)WindowMgr.GetWindow("ShopWindow");
                w.SetSelectedState(GameData.instance.GetShopGroup(shop));
                WindowMgr.Show(w);
                DialogMgr.HideAndClear(this);
                return;
            }
        }

        WindowMgr.LoadWindow("ShopWindow");
        DialogMgr.HideAndClear(this);
    }

    IEnumerator RenderTask()
    {
        yield return 0;
        list.SetDataSouce(itemids);
        StartCoroutine(list.RenderTask());
    }
}
