/*
 * One entry in an exchange panel's list. SetData gives it an index and its panel, and PreRender
 * reads that index from the panel's recharge info to fill the gift, value, price and badge
 * widgets. Render then refreshes the reward effects and sets the icon. While enabled, the entry
 * listens to RechargeManager.FirstRechargeChanged so the effects follow first-recharge state.
 */
using UnityEngine;


public class RechargeItem : MonoBehaviour {

    public UILabel gift;
    public UILabel rechargeValue;
    public UILabel costCount;
    public UISprite hotSale;
    public UIButton recharge;
    public UITexture texture;
    /// <summary>
    /// Found by name in Awake rather than set in the inspector, and it may stay null.
    /// </summary>
    private UISprite giftIcon;

    private int index;
    private ExchangePanel manager;

    private EffectCharger firstReward;
    private EffectCharger doubleReward;

    public void Awake()
    {
        UIEventListener.Get(recharge.gameObject).onClick += onRecharge;
        gift.gameObject.SetActive(false);
        
        if (giftIcon == null)
        {
            // The gift icon is an optional child. Later code in PreRender checks it for null
            // before use.
            var icon = transform.FindChild("GiftIcon");
            if (icon != null)
            {
                giftIcon = icon.GetComponent<UISprite>();
            }
        }
        if (giftIcon != null) 
        { 
            giftIcon.gameObject.SetActive(false);
        }

        // Both effect components are optional; OnRechangeChanged skips whichever one is missing.
        firstReward = gameObject.GetComponent<EffectCharger>();

        var doubleRewardTrans = transform.FindChild("Gem");
        if (doubleRewardTrans != null)
        {
            doubleReward = doubleRewardTrans.gameObject.GetComponent<EffectCharger>();
        }
        
    }

    private void onRecharge(GameObject sender)
    {
        if (manager != null)
        {
            // A click before SetData has supplied a panel is ignored.
            manager.OnRecharge(index);
        }
    }

    public void SetData(int index, ExchangePanel manager)
    {
        this.index = index;
        this.manager = manager;
    }

    public void PreRender()
    {
        RechargeInfo[] rechargeInfo = manager.GetRechargeInfo();
        if (rechargeInfo == null)
        {
            return;
        }

        // The index is not range-checked, so the panel's info array must hold at least as many
        // entries as the panel has items.
        RechargeInfo info = rechargeInfo[index];
        //====== 购买获取物品 ======
        if (info.destGift > 0)
        {
            gift.text = TextPool.Get(181, info.destGift.ToString());
            gift.gameObject.SetActive(true);
        }
        else
        {
            gift.gameObject.SetActive(false);
        }
        // A discount replaces any gift text set above; for example, off 20 shows "20% Off" even
        // when destGift is positive.
        if (info.off > 0)
        {
            gift.text = (info.off) + "% Off";
            gift.gameObject.SetActive(true);
        }

        if (manager is GemExchangePanel)
        {
            rechargeValue.text = TextPool.Get(182, info.destValue);
            // The gem panel shows the pay value in hundredths with two decimals (499 becomes
            // "4.99"). Other panels show it as a plain number with a different text.
            costCount.text = TextPool.Get(90001, (info.payValue / 100F).ToString("#0.00"));
        }
        else
        {
            rechargeValue.text = TextPool.Get(183, info.destValue);
            costCount.text = TextPool.Get(185, info.payValue);
        }

        if (hotSale != null)
        {
            // A hot value of 1 shows only the hot-sale badge, 2 shows only the gift icon, and any
            // other value hides both.
            switch (info.hot)
            {
                case 1:     // 热卖
                    hotSale.gameObject.SetActive(true);
                    if (giftIcon != null) giftIcon.gameObject.SetActive(false);
                    break;

                case 2:
                    hotSale.gameObject.SetActive(false);
                    if (giftIcon != null) giftIcon.gameObject.SetActive(true);
                    break;

                case 0:     // 啥都没有
                default:
                    hotSale.gameObject.SetActive(false);
                    if (giftIcon != null) giftIcon.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public void Render()
    {
        OnRechangeChanged();
        if (texture != null)
        {
            // The icon number is 1-based, matching the numbers GemExchangePanel preloads in its
            // Render.
            texture.mainTexture = AssetLoader.getResource<Texture2D>(manager.GetIcon(index + 1));
        }
    }

    public void OnEnable()
    {
        RechargeManager.FirstRechargeChanged += OnRechangeChanged;
    }

    public void OnDisable()
    {
        // Clearing the texture drops the reference to the icon while the entry is hidden; Render
        // sets it again.
        if (texture != null)
        {
            texture.mainTexture = null;
        }
        RechargeManager.FirstRechargeChanged -= OnRechangeChanged;
    }

    private void OnRechangeChanged()
    {
        if (firstReward != null)
        {
            // Until a first recharge is made, only the first-reward effect shows and the
            // double-reward effect is left as it was. After that, the double effect follows
            // RechargeManager.IsDouble for this index.
            if (!RechargeManager.HasFirstRecharge)
            {
                firstReward.Attach();
                return;
            }
            else
            {
                firstReward.Detach();
            }
        }

        if (doubleReward != null)
        {
            if (RechargeManager.IsDouble(index))
            {
                doubleReward.Attach();
            }
            else
            {
                doubleReward.Detach();
            }
        }
    }
}
