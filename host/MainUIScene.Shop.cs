using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The parts of the shop, equip and depot windows: the list item prefabs their lists clone, the
/// shop's filter panels, the loadout pages' slots and the equip and depot toolbars.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// A shop row: its name, and the buy button showing the price, so "click PRICE" buys it.
    /// </summary>
    const string ShopItemPrefab = @"
ShopListItem: BoxCollider, ShopListItem(itemName=@itemName, buyBtn=@buyBtn, itemCost=@buyBtn/itemCost)
  itemName: UILabel
  buyBtn: BoxCollider, UIButton
    itemCost: UILabel
";

    /// <summary>
    /// A depot row: the item's name, and what is left of a counted or timed one.
    /// </summary>
    const string DepotItemPrefab = @"
DepotListItem: BoxCollider, DepotListItem(weaponName=@weaponName, leftTimeObj=@leftTimeObj, leftTime=@leftTimeObj/leftTime)
  weaponName: UILabel
  leftTimeObj
    leftTime: UILabel
";

    /// <summary>
    /// The mark a list puts under its selected row.
    /// </summary>
    const string HighlightPrefab = "Highlight: UISprite";

    /// <summary>
    /// A loadout page's slots: object name, equip slot and the equip group the depot lists for it.
    /// </summary>
    static readonly (string name, int position, int group)[] loadoutSlots =
    {
        ("MainGunSlot", 11, 1), ("PistolSlot", 12, 1), ("KnifeSlot", 50, 1), ("ArmorSlot", 32, 2), ("GrenadeSlot", 41, 3),
    };

    static void FurnishShop(ShopWindow shop)
    {
        Items(shop.list, ShopItemPrefab);
        // the detail of the row chosen, with the weapon bars its views fill
        Part(shop, "shopDetail", typeof(ItemDetailControl));
        FilterPanel(shop, "currencyPanel", (typeof(CurrencyFilter), Filter.Currency));
        FilterPanel(shop, "modelPanel", (typeof(GunFilter), Filter.Weapon), (typeof(ArmorFilter), Filter.Armor),
            (typeof(GrenadeFilter), Filter.Greande), (typeof(GoodsFilter), Filter.Goods));
    }

    /// <summary>
    /// A slide-out filter panel with one control of each kind, each on a child named by its class.
    /// </summary>
    static void FilterPanel(ShopWindow shop, string field, params (Type type, Filter filter)[] controls)
    {
        var panel = Part(shop, field, typeof(FilterPanel), typeof(TweenTransform)).GetComponent<FilterPanel>();
        panel.controls = new FilterControl[controls.Length];
        for (int i = 0; i < controls.Length; i++)
        {
            panel.controls[i] = (FilterControl)Holder(panel.gameObject, controls[i].type.Name, controls[i].type).GetComponent(controls[i].type);
            panel.controls[i].filter = controls[i].filter;
        }
    }

    static void FurnishEquip(EquipWindow equip, DynamicListCarousel carousel)
    {
        foreach (GameObject page in carousel.items)
        {
            var slots = page.GetComponent<EquipCarouselItemSlot>();
            slots.weaponPickers = new EquipPicker[loadoutSlots.Length];
            for (int i = 0; i < loadoutSlots.Length; i++)
            {
                var picker = Holder(page, loadoutSlots[i].name, typeof(BoxCollider), typeof(EquipPicker)).GetComponent<EquipPicker>();
                picker.position = loadoutSlots[i].position;
                picker.group = loadoutSlots[i].group;
                slots.weaponPickers[i] = picker;
            }
        }
        Toolbar(equip, "equipToolbar", typeof(EquipToolbar), new[] { "Repair", "BuySet" });
    }

    static void FurnishDepot(DepotWindow depot)
    {
        List(depot, "list", typeof(DepotListMgr));
        Items(depot.list, DepotItemPrefab);
        Toolbar(depot, "depotToolbar", typeof(DepotToolbar), new[] { "Weapon", "Armor", "Grenade", "Goods", "MainGun", "Pistol", "Knife" });
    }

    /// <summary>
    /// The item got: its equip button and the buttons choosing the loadout, which take no tap
    /// while disabled.
    /// </summary>
    static void FurnishGetItem(GetItemDialog got)
    {
        foreach (string button in new[] { "prev", "next", "equip" })
            Part(got, button, typeof(BoxCollider), typeof(UIButton));
    }
}
