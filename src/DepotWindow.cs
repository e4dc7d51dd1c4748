using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// The depot (inventory) window: how it was opened. Browsing is the default; picking fills the
/// chosen loadout slot, and the decoration and gift views show those parts of the depot.
/// It lists the owned items of the part CurrentDepot looks at, as its toolbar filters them. While
/// picking, the item chosen goes into the loadout slot and the window goes back; while browsing, a
/// gun's piece chosen shows its detail (sell, check) and the fusion into its gun.
/// </summary>
public class DepotWindow : Window
{
    /// <summary>
    /// The size the item detail icons grow to when shown.
    /// </summary>
    public static Vector3 textureScale = Vector3.one;

    [HideInInspector]
    public bool isPickingEquip;
    [HideInInspector]
    public bool isShowDecoration;
    [HideInInspector]
    public bool isShowGift;

    [HideInInspector]
    public DepotListMgr list;
    public PieceDetail pieceDetail;
    public GameObject fuse;

    public override void Awake()
    {
        base.Awake();
        list = NGUITools.GetInChild<DepotListMgr>(gameObject);
        list.onItemSelected += OnItemSelected;
        UIEventListener.Get(fuse).onClick += OnFuse;
    }

    public void OnEnable()
    {
        DepotManager.onPackageChanged += OnPackageChanged;
        Strengthener.GunFusion += OnGunFusion;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        DepotManager.onPackageChanged -= OnPackageChanged;
        Strengthener.GunFusion -= OnGunFusion;
    }

    /// <summary>
    /// Lists the items again from the package, which may have changed since the filter was set.
    /// </summary>
    protected override IEnumerator RenderTask()
    {
        NGUITools.SetActive(pieceDetail.gameObject, false);
        NGUITools.SetActive(fuse, false);
        CurrentDepot.InitializeWeaponGroup(CurrentDepot.group, CurrentDepot.position);
        List<Item> items = new List<Item>();
        foreach (com.syvanex.item.Item owned in CurrentDepot.filteredItems)
            items.Add(GameData.instance.getItem(owned.id));
        list.Reset();
        list.SetDataSouce(items);
        yield return StartCoroutine(list.RenderTask());
    }

    /// <summary>
    /// Lists an equip group, or only the items of one slot of it (position above 0).
    /// </summary>
    public void Filter(int group, int position)
    {
        CurrentPicker.instance.equipGroup = group;
        CurrentDepot.ChangeWeaponGroup(group, position);
        Refresh();
    }

    void OnPackageChanged(LinkedList<com.syvanex.item.Item> items, int type)
    {
        if (IsPrepared())
            Refresh();
    }

    /// <summary>
    /// Renders again, stopping a render still running so that it cannot fill the list with stale
    /// data.
    /// </summary>
    void Refresh()
    {
        StopAllCoroutines();
        list.StopAllCoroutines();
        StartCoroutine(Render());
    }

    void OnItemSelected(BaseListItem<Item> entry)
    {
        Item item = entry.data;
        if (isPickingEquip)
        {
            DepotManager.SetActiveEquip(CurrentPicker.instance.tab, item.equipPos, item.id);
            WindowMgr.GoBack();
            return;
        }
        bool piece = GameData.instance.GetFusion(item.id) != null;
        NGUITools.SetActive(pieceDetail.gameObject, piece);
        NGUITools.SetActive(fuse, piece);
        if (piece)
        {
            pieceDetail.SetDataSource(item);
            StartCoroutine(pieceDetail.Render());
        }
    }

    void OnFuse(GameObject go)
    {
        if (list.selectedData != null)
            Strengthener.GoFusion(list.selectedData.id);
    }

    void OnGunFusion(int pieceid)
    {
        Fusion fusion = GameData.instance.GetFusion(pieceid);
        GunFusionDialog gunFusion = (GunFusionDialog)ModalMgr.Load("Fusion");
        if (gunFusion != null)
            gunFusion.Append(fusion.itemId);
    }
}

/// <summary>
/// The depot's list of owned items.
/// </summary>
public class DepotListMgr : ListComponent<Item>
{
}

/// <summary>
/// The depot's filters: a group tab (Weapon, Armor, Grenade, Goods: equip groups 1 to 4) lists the
/// group; a slot filter, named as in CsDepotConfig, lists that slot of the group shown.
/// </summary>
public class DepotToolbar : TabToolbar
{
    static readonly string[] groups = { "Weapon", "Armor", "Grenade", "Goods" };

    public override void OnAction(GameObject sender)
    {
        DepotWindow window = NGUITools.FindInParents<DepotWindow>(gameObject);
        int group = System.Array.IndexOf(groups, sender.name) + 1;
        if (group > 0)
            window.Filter(group, 0);
        else
            window.Filter(CurrentDepot.group, CsDepotConfig.instance.GetEquipPos(sender.name));
    }
}
