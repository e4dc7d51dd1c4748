/*
 * Renders one shop entry and runs its purchase flow. RenderTask fills price, name, stars, currency
 * icon, ownership state and buy button via RenderGeneraInfo, applies any sale price, then loads
 * the item icon. While enabled, the row redraws its sale price on discount and sale events.
 * Clicking buy checks rank, rebuy rules and affordability through UserManager.CanBuy. It then
 * opens the rename dialog, sends the purchase at once while the guide wizard is showing, or asks
 * for confirmation and sends on Yes.
 */
using com.syvanex.data;
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class ShopListItem : BaseListItem<Shop> {

    [HideInInspector]
    public int itemId;
    [HideInInspector]
    public int shopId;
    [HideInInspector]
    public int subType;
    public UISprite costType;
    public UILabel itemCost;
    public UITexture itemDisplay;
    public UISprite levelTag;
    public UILabel itemName;
    
    public EquipLevel stars;
    public UISprite ownerStateSprite;
    public UIButton buyBtn;
    public UISprite background;
    public UILabel allowLevel;
    public UILabel leftTime;
    public GameObject leftTimeObject;
    public GameObject saleObj;
    public UILabel saleDicount;
    public UILabel salePrice;
    public UILabel saleRemainTime;
    public GameObject prizeLine;

    public override void Awake() {
        base.Awake();
        Judger.GetLevelTag(itemDisplay.transform.parent, ref levelTag);
        UIEventListener.Get(buyBtn.gameObject).onClick += sendBuy;
    }

    /// <summary>
    /// Handlers added here are removed in OnDisable, so only enabled rows react to discount and
    /// sale events.
    /// </summary>
    public void OnEnable () {
        RechargeData.DiscountChanged += OnDiscountChanged;
        RechargeManager.SaleNoticed += OnSaleNoticed;
        RechargeManager.SaleChanged += OnSaleChanged;
    }

    public void OnDisable () {
        RechargeData.DiscountChanged -= OnDiscountChanged;
        RechargeManager.SaleNoticed -= OnSaleNoticed;
        RechargeManager.SaleChanged -= OnSaleChanged;
    }

    public static bool CanRebuy (int itemid) {
        Item item = GameData.instance.getItem(itemid);
        return item != null && CanRebuy(item);
    }

    /// <summary>
    /// An item counts as rebuyable by its equipPos, a positive maxTime or its id. The public
    /// overload also returns false for ids that have no item data.
    /// </summary>
    private static bool CanRebuy (Item item) {
        return item.equipPos == 22 ||
            item.equipPos == 21 ||
            item.maxTime > 0 ||
            item.id == 1001;
    }

    private void OnDiscountChanged () {
        ChangeSalePrice();
    }

    private void OnSaleNoticed () {
        ChangeSalePrice();
    }

    /// <summary>
    /// Only events for this row's own shop entry redraw its price.
    /// </summary>
    private void OnSaleChanged (int shopitemid) {
        if (shopitemid == data.id) {
            ChangeSalePrice();
        }
    }

    private float SaleRate {
        get { return RechargeManager.GetFinalSaleRate(data); }
    }

    private void ChangeSalePrice () {
        float saleRate = SaleRate;
        // A rate below 1 is a discount. Rate 0.75 on price 125 shows 25 off and a sale price of
        // 94, because 93.75 is rounded up.
        if (saleRate < 1) {
            saleObj.SetActive(true);
            saleDicount.text = TextPool.Get(422, (int)((1 - saleRate) * 100));
            int priceCost = Mathf.CeilToInt(GameData.GetPrice(data) * saleRate);
            salePrice.text = priceCost.ToString(CultureInfo.InvariantCulture);
            saleRemainTime.text = string.Empty;
            prizeLine.SetActive(true);
        } else {
            saleObj.SetActive(false);
        }
    }

    private void sendBuy (GameObject go) {
        // The parent list manager is notified before any check, so this happens even when the
        // purchase is refused.
        ShopListMgr mgr = NGUITools.FindInParents<ShopListMgr>(gameObject);
        mgr.Trigger(gameObject);

        if (UserManager.userInfo.pro.rank < data.unlockLevel) {
            Callboard.Show(123);
            return;
        }

        bool renew = false;
        var existItem = DepotManager.GetDynamic(data.itemId);
        // An owned item bought with subCount above 0 must be rebuyable, and the purchase is then
        // treated as a renewal.
        if (existItem != null && data.subCount > 0) {
            if (!CanRebuy(data.itemId)) {
                Callboard.Show(81);
                return;
            }
            renew = true;
        }

        float rate = 1;
        float saleRate = SaleRate;
        if (saleRate < 1) rate *= saleRate;
        // A negative result stops the purchase. A non-negative result is compared with
        // data.renewal further down.
        int currency = UserManager.CanBuy(data, rate, renew);
        if (currency < 0) return;

        if (data.itemId == 1001) {
            DialogMgr.Load("ChangeName");
            return;
        }

        if (GreenHandWizzard.instance != null && GreenHandWizzard.instance.isShow()) {
            DepotManager.SendBuy(shopId);
            return;
        }

        // The renewal wording is kept only when CanBuy returned data.renewal. Otherwise the normal
        // price text is shown.
        if (renew) renew = currency == data.renewal;

        var box = (ConfirmBox)ModalMgr.Load("ConfirmBox");
        if (renew) {
            string renewItemName = GameData.instance.getItem(data.itemId).name;
            box.Show(GameData.CurrencyRenew(renewItemName, data, currency), TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
        } else {
            box.Show(TextPool.Get(463, itemName.text, GameData.Currency(data, saleRate)), 
                TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
        }
        box.Done = OnDone;
    }

    private void OnDone (ConfirmBox.Style ret) {
        if (ret == ConfirmBox.Style.Yes) {
            DepotManager.SendBuy(shopId);
        }
    }

    public void RenderGeneraInfo () {
        if (data == null) return;

        shopId = data.id;
        // The shown price is the first nonzero of bloodGem, gem and gold, e.g. bloodGem 0, gem 50,
        // gold 900 shows 50.
        itemCost.text = data.bloodGem == 0 ? data.gem == 0 ? data.gold.ToString(CultureInfo.InvariantCulture) : data.gem.ToString(CultureInfo.InvariantCulture) : data.bloodGem.ToString(CultureInfo.InvariantCulture);

        itemId = data.itemId;
        shopId = data.id;

        Item item = GameData.instance.getItem(itemId);
        if (item == null) return;

        itemName.text = GameData.ItemName(item, true);
        // Timed items sold in several units show the total duration, e.g. maxTime 7 with subCount
        // 3 passes 21.
        if (item.maxTime > 0 && data.subCount > 1) {
            itemName.text = GameData.ItemName(item, item.maxTime * data.subCount, false);
        }

        subType = item.subType;
        stars.SetLevel(item.star);

        if (ItemHelper.isBloodGem(data))
            costType.spriteName = "Icon_whitegem";
        else if (ItemHelper.isGem(data))
            costType.spriteName = "Icon_Bluegem";
        else
            costType.spriteName = "Icon_gold";

        //check ownerState
        bool showBuy = true;
        bool done = false;
        // Rebuyable items never get an owned or equipped mark. Other items are checked for
        // equipped first, then owned, and either mark hides the buy button.
        if (CanRebuy(item)) {
            ownerStateSprite.gameObject.SetActive(false);
        } else if (EquipManager.isEquiped(item)) {
            showBuy = false;
            done = true;
            ownerStateSprite.spriteName = "Icon_Equiped";
            ownerStateSprite.gameObject.SetActive(true);
        } else if (DepotManager.Contains(itemId)) {
            showBuy = false;
            done = true;
            ownerStateSprite.spriteName = "Icon_owned";
            ownerStateSprite.gameObject.SetActive(true);
        } else {
            ownerStateSprite.gameObject.SetActive(false);
        }

        // A missing profile counts as too low. The level label appears only when the rank is too
        // low and the item is neither equipped nor owned.
        bool isLow = UserManager.userInfo.pro == null || UserManager.userInfo.pro.rank < data.unlockLevel;
        if (showBuy && !isLow) {
            buyBtn.gameObject.SetActive(true);
            allowLevel.gameObject.SetActive(false);
        } else {
            buyBtn.gameObject.SetActive(false);
            allowLevel.text = TextPool.Get(166, data.unlockLevel);
            allowLevel.gameObject.SetActive(isLow && !done);
        }
    }

    protected override IEnumerator RenderTask () {
        RenderGeneraInfo();
        // The current sale state is applied right after the general info, so the sale overlay is
        // correct on the first render.
        OnDiscountChanged();

        Item item = GameData.instance.getItem(itemId);
        if (item == null) yield break;

        var loader = WindowMgr.current.loader;
        string iconPath = GameData.instance.GetIconPath(item);
        yield return loader.Load(iconPath, true);

        leftTimeObject.SetActive(false);
        Texture2D iconTexture = AssetLoader.getResource<Texture2D>(iconPath);
        // The display is hidden when the icon did not load.
        NGUITools.SetActive(itemDisplay.gameObject, iconTexture != null);
        itemDisplay.mainTexture = iconTexture;
        Judger.SetLevelTag(levelTag, item.levelTag);
    }
}
