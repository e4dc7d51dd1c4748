/*
 * The shop screen keeps the current item group and the currency and model filters, and builds the
 * Shop list from them. Setting ItemGroup enables the model filter only for groups 1 to 4 and
 * resets both filters to 0. The filter setters also rewrite their labels. RenderTask asks
 * FilterControl for shops, moves an advertised shop to the front in the hot group, renders the
 * list, and may then show a discount notice. Purchase and equip events, subscribed only while
 * enabled, refresh buy states in the list.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class ShopWindow : Window
{
    public UIImageButton developmentBtn;
    public UIImageButton giftBtn;
    [HideInInspector]
    public ShopListMgr list;
    public UIImageButton currencyFilter;
    public UIImageButton modelFilter;
    public FilterPanel currencyPanel;
    public FilterPanel modelPanel;

    private ShopToolbar shopToolbar;
    public ItemDetailControl shopDetail;

    public UILabel labelCurrency;
    public UILabel labelModel;

    public GameObject details;

    [HideInInspector]
    public int AdvertiseShopId = -1;

    private int _itemGroup;
    private int filterCurrency = 0;
    private int filterModel = 0;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(developmentBtn.gameObject).onClick += OnDevelopTriggered;
        UIEventListener.Get(giftBtn.gameObject).onClick += OnGift;
        UIEventListener.Get(details).onClick += OnDetails;   
        list = NGUITools.GetInChild<ShopListMgr>(gameObject);
        list.onItemSelected += onItemSelected;
        shopToolbar = gameObject.GetComponentInChildren<ShopToolbar>();

        UIEventListener.Get(currencyFilter.gameObject).onClick += OnCurrencyFilter;
        UIEventListener.Get(modelFilter.gameObject).onClick += OnModelFilter;

        if (GlobalConfigs.isInReview)
        {
            giftBtn.gameObject.SetActive(false);
        }
    }




    public void OnEnable()
    {
        // Subscriptions made here are removed in OnDisable, so a disabled window ignores purchase,
        // equip and window events.
        DepotManager.onBuySuccess += onPackageChanged;
        EquipManager.onEquipChanged += onPackageChanged;
        WindowMgr.onWindowChanged += OnWindowChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        DepotManager.onBuySuccess -= onPackageChanged;
        EquipManager.onEquipChanged -= onPackageChanged;
        WindowMgr.onWindowChanged -= OnWindowChanged;

        FilterPanel.HideAll(true);
    }

    private void OnWindowChanged(Window w)
    {
        // Any window change resets both filters and drops the advertised shop.
        FilterCurrency = 0;
        FilterModel = 0;
        AdvertiseShopId = -1;
    }
    public void Start()
    {
        // Group 0 means none has been chosen, so the window opens on the hot tab. Otherwise the
        // arguments are read before the call, so the filters survive the reset that
        // SetSelectedState's ItemGroup assignment causes: currency 2 is captured, reset to 0, then
        // set back to 2.
        if (ItemGroup == 0)
        {
            ItemGroup = 8;
            shopToolbar.SetPressedState("Hot");
        }
       
        else
        {
            SetSelectedState(ItemGroup, FilterCurrency, FilterModel);
        }
    }

    /// <summary>
    /// The three-argument overload handles equip changes and refreshes every row; the one-argument
    /// overload handles purchases and updates only the matching row.
    /// </summary>
    private void onPackageChanged(int tab, int pos, int id)
    {
        list.SetBuyState(id, true);
    }

    private void onPackageChanged(int id)
    {
        list.SetBuyState(id, false);
    }
 

    public int ItemGroup
    {
        set 
        {
            _itemGroup = value;
            
            modelFilter.isEnabled = (_itemGroup == 1 || _itemGroup == 2 || _itemGroup == 3 || 4 == _itemGroup);
            FilterCurrency = 0;
            FilterModel = 0;
            // Also closes any open filter panel. The list is not re-rendered here; callers start
            // Render themselves.
            FilterPanel.HideAll(false);  
        }
        get 
        {          
            return _itemGroup;
        }
    }

    public int FilterCurrency
    {
        get {
            return filterCurrency;
        }

        set {
            filterCurrency = value;

            // Value 0 and any value above 3 get the same label; 1 to 3 each get their own concept
            // text.
            switch (value)
            {
                case 0:
                    labelCurrency.text = TextPool.GetConcept(32);
                    break;
                case 1:
                    labelCurrency.text = TextPool.GetConcept(3);
                    break;
                case 2:
                    labelCurrency.text = TextPool.GetConcept(2);
                    break;
                case 3:
                    labelCurrency.text = TextPool.GetConcept(1);
                    break;
                default: 
                    labelCurrency.text = TextPool.GetConcept(32); 
                    break;
            }
        }
    }

    public int FilterModel
    {
        get { return filterModel; }
        set
        {
            filterModel = value;
            // A nonzero value is treated as an equipment group id. If GameData has no such group,
            // the label falls back to the one used for 0.
            switch (value)
            {
                case 0:
                    labelModel.text = TextPool.GetConcept(33);
                    break;
                default:
                    EquipGroup group = GameData.instance.getEquipGroup(value);
                    if (group != null)
                    {
                        labelModel.text = group.note;
                    }
                    else
                    {
                        labelModel.text = TextPool.GetConcept(33);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the group and presses the matching tab; an unknown group becomes 8 with the Hot tab.
    /// Without a toolbar only the group is set.
    /// </summary>
    public void SetSelectedState(int itemGroup)
    {
        ItemGroup = itemGroup;
        if (shopToolbar != null)
        {
            switch (itemGroup)
            {
                case 8:
                    shopToolbar.SetPressedState("Hot");
                    break;
                case 4:
                    shopToolbar.SetPressedState("Ammo");
                    break;
                case 3:
                    shopToolbar.SetPressedState("Grenade");
                    break;
                case 1:
                    shopToolbar.SetPressedState("Weapon");
                    break;
                case 2:
                    shopToolbar.SetPressedState("Armor");
                    break;
                default:
                    {
                        ItemGroup = 8;
                        shopToolbar.SetPressedState("Hot");
                    }
                    break;
            }
        }
    }

    public void SetSelectedState(int itemGroup, int currency, int model)
    {
        // Filters are applied after the group because the ItemGroup setter resets them to 0.
        SetSelectedState(itemGroup);

        FilterCurrency = currency;
        FilterModel = model;
    }

    #region Process methods

    protected override IEnumerator RenderTask()
    {
        // Stops any coroutines running on the list component before its data is replaced.
        list.StopAllCoroutines();

        LinkedList<Shop> shops = FilterControl.GetShops(ItemGroup, FilterCurrency, FilterModel);
        // In the hot group, the advertised shop moves to the head only if GameData returns it and
        // it is already among the filtered shops.
        if (ItemGroup == 8)
        {
            Shop advShop = GameData.instance.getShop(AdvertiseShopId);
            if (advShop != null && shops.Find(advShop) != null)
            {
                shops.Remove(advShop);
                shops.AddFirst(advShop);
            }
        }
        list.SetDataSouce(shops);
        yield return StartCoroutine(list.RenderTask());

        // The notice needs DiscountStatus 0, TodayDiscounts below 1, no beginner wizard and time
        // remaining. The counter is raised before the box opens, so it shows at most once until
        // TodayDiscounts is reset.
        if (RechargeData.DiscountStatus == 0 && UserPrompts.TodayDiscounts < 1 && !GreenHandWizzard.instance.isShow())
        {
            var remainTime = RechargeData.DiscountRemainTime;
            if (remainTime > 0)
            {
                ++UserPrompts.TodayDiscounts;
                string sTime = ActivityManager.FormatRemaineTime(remainTime);   
                ConfirmBox cb = (ConfirmBox)ModalMgr.Load("ConfirmBox");
                cb.Show(TextPool.Get(440, sTime), TextPool.GetConcept(34), ConfirmBox.Type.OK);
            }
        }
    }

    private IEnumerator showDetail(Item item)
    {
        Coroutine detail = shopDetail.ShowByCoroutine(item);
        yield return new WaitForFixedUpdate();
        yield return detail;
    }

    private void onItemSelected(BaseListItem<Shop> item)
    {
        Item gi = GameData.instance.getItem(item.data.itemId);
        developmentBtn.isEnabled = (gi.equipPos == 11 || gi.equipPos == 12);
        giftBtn.isEnabled = item.data.gem > 0 && Judger.CanPresent(item.data.itemId);

        StartCoroutine(showDetail(GameData.instance.getItem(item.data.itemId)));
    }

    #endregion

    #region Button Event

    private void OnDevelopTriggered(GameObject sender)
    {
        if (list.selectedItem != null && list.selectedItem.data != null)
        {
            // Items with no research part show message 479 and stop. Otherwise the enhance screen
            // opens for the part's model type, but only if Deblocker reports "Enhance" open.
            Part part = ResearchData.GetPart(list.selectedItem.data.itemId);
            if (part == null)
            {
                Callboard.Show(479);
                return;
            }

            if (Deblocker.CheckOpen("Enhance", true))
            {
                Strengthener.PromoteType = part.modelType;
                Judger.ShowPromote(part.modelType);
            }
        }
    }

    private void OnDetails(GameObject sender)
    {
        if (list != null && list.selectedItem != null)
        {
            Shop shop = list.selectedData;
            Item item = GameData.instance.getItem(shop.itemId);
            if (item != null && Judger.CanWear(item))
            {
                Exhibition.SetType(Exhibition.Type.Shop, shop.itemId);
                ModalMgr.Load("Exhibition");
            }
        }
    }

    private void OnGift(GameObject sender)
    {
        // Gifting needs an available present, a selected shop that passes CanPresent and CanBuy,
        // and a gem price above 0. The shop id reaches the dialog through GiftPersonData before it
        // loads.
        if (GiftManager.HasPresent())
        {
            Shop item = list.selectedData;
            if (item != null && Judger.CanPresent(item.itemId)
                && UserManager.CanBuy(item))
            {
                if (item.gem > 0)
                {
                    GiftPersonData.Set(0, item.id);
                    GiftPersonDialog.style = GiftPersonDialog.Style.Present;
                    DialogMgr.Load("GiftSelectPerson");               
                }
            }
        }  
    }
    private void OnCurrencyFilter(GameObject go)
    {
        // Each filter button toggles its panel: a click while it is shown hides it, otherwise it
        // opens.
        if (currencyPanel.gameObject.activeSelf)
        {
            currencyPanel.Hide();
        }
        else
        {
            currencyPanel.Show(Filter.Currency);
        }
    }

    private void OnModelFilter(GameObject go)
    {
        if (modelPanel.gameObject.activeSelf)
        {
            modelPanel.Hide();
            return;
        }

        // Groups outside 1 to 4 open no panel, the same groups for which the model button is
        // disabled.
        switch (ItemGroup)
        {
            case 1:
                modelPanel.Show(Filter.Weapon);
                break;
            case 2:
                modelPanel.Show(Filter.Armor);
                break;
            case 3:
                modelPanel.Show(Filter.Greande);
                break;
            case 4:
                modelPanel.Show(Filter.Goods);
                break;
        }
    }
    #endregion
}
