/*
 * One purchasable card slot on the gem panel. PreRender stores the panel and fills the price text,
 * and the buy button forwards cardId to the panel's OnBuyCard. Tapping the image opens the card
 * info window with this card selected.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class RechargeCard : MonoBehaviour {

    public UILabel costCount;
    public UIButton recharge;
    public UISprite texture;

    public int cardId;

    private GemExchangePanel manager;

    public void Awake()
    {
        UIEventListener.Get(recharge.gameObject).onClick += onRecharge;
        UIEventListener.Get(texture.gameObject).onClick += onShowInfo;
    }

    private void onShowInfo(GameObject sender)
    {
        var window = (WeekCardWindow)WindowMgr.GetWindow("WeekCardWindow");
        window.selectCardId = cardId;
        WindowMgr.Show(window);
    }

    private void onRecharge(GameObject sender)
    {
        if (manager != null)
        {
            manager.OnBuyCard(cardId);
        }
    }

    public void PreRender(GemExchangePanel manager)
    {
        this.manager = manager;
        Card card = GameData.instance.GetCard(cardId);

        if (card.id != 2)
        {
            // The price is stored in hundredths, so 3000 shows as "30.00".
            costCount.text = TextPool.Get(184, (card.price / 100F).ToString("#0.00"));
        }
        else
        {
            int leftTime = ActivityManager.leftWeekCardATime();
            costCount.text = TextPool.Get(604, leftTime <= 0 ? 90 : 70);
            StartCoroutine(Refresh());
        }

    }

    IEnumerator Refresh()
    {
        // Redraws once a second until the component is disabled. The value passed is 90 while
        // ActivityManager's remaining time is zero or less, and 70 otherwise.
        while (enabled)
        {
            int leftTime = ActivityManager.leftWeekCardATime();
            costCount.text = TextPool.Get(609, leftTime <= 0 ? 90 : 70);

            yield return new WaitForSeconds(1);
        }
    }
}
