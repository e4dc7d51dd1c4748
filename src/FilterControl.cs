/*
 * Base for the groups of shop filter buttons that sit inside a ShopWindow's FilterPanel. A
 * subclass click calls FilterType with a currency code and a model code. FilterType fetches items
 * by group when the model code is 0, or by type otherwise, and keeps those that match the
 * currency. It then sorts them, feeds them to the window's list, hides the panel, highlights the
 * clicked button and saves both codes on the window. Focus reads those saved codes on the next
 * enable to restore the highlight. GetShops performs the same selection without touching any UI.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class FilterControl : MonoBehaviour
{
    /// <summary>
    /// FilterPanel.Show compares this value with its argument to decide which control to activate.
    /// </summary>
    public Filter filter;
    public GameObject all;

    /// <summary>
    /// Found among the parents in Awake and shared by every subclass handler; both are used without
    /// null checks.
    /// </summary>
    protected ShopWindow window;
    protected FilterPanel panel;
    protected UIImageButton[] imageButtons;

    public virtual void Awake()
    {
        window = NGUITools.FindInParents<ShopWindow>(gameObject);
        panel = NGUITools.FindInParents<FilterPanel>(gameObject);
        AddClickListener(all, OnAll);
        // Passing true also collects buttons on inactive children, so the highlight loops cover
        // every button in the group.
        imageButtons = gameObject.GetComponentsInChildren<UIImageButton>(true);
    }

    public void OnEnable()
    {
        // Focus returns false when the saved code has no button in this group, and then no button
        // is left selected.
        if (!Focus())
        {
            ClearPressedState();
        }
    }

    protected abstract bool Focus();

    protected abstract void OnAll(GameObject go);

    protected static void AddClickListener(GameObject go, UIEventListener.VoidDelegate fun)
    {
        // Unassigned buttons are skipped, so a subclass may leave optional button fields empty.
        if (go != null && fun != null)
        {
            UIEventListener.Get(go).onClick += fun;
        }
    }

    /// <summary>
    /// The argument must be a real object. Every button in the group is set selected exactly when
    /// it is that object's UIImageButton, so at most one stays selected.
    /// </summary>
    protected void SetPressedState(GameObject go)
    {
        UIImageButton imageButton = go.GetComponent<UIImageButton>();
        foreach (UIImageButton btn in imageButtons)
        {
            IToolbar.SetSelectedState(btn, btn.Equals(imageButton));
        }
    }

    protected void ClearPressedState()
    {
        foreach (UIImageButton btn in imageButtons)
        {
            IToolbar.SetSelectedState(btn, false);
        }
    }

    /// <summary>
    /// Model code 0 takes items of itemGroup; any other model code takes items of that type,
    /// regardless of group. Currency 0 keeps all of them, 1 keeps gems, 2 blood gems and 3 virtual
    /// items. Any other currency code, or no items at all, gives an empty list. For example, model
    /// 0 and currency 1 with group 5 keeps the gem items of group 5, sorted for group 5.
    /// </summary>
    public static LinkedList<com.syvanex.data.Shop> GetShops(int itemGroup, int filterCurrency, int filterModel)
    {
        LinkedList<com.syvanex.data.Shop> shops = new LinkedList<com.syvanex.data.Shop>();
        LinkedList<com.syvanex.data.Shop> items = new LinkedList<com.syvanex.data.Shop>();
        if (filterModel == 0)
        {
            items = GameData.instance.getGroupItems(itemGroup);
        }
        else
        {
            items = GameData.instance.getTypeItems(filterModel);
        }

        if (items != null)
        {
            switch (filterCurrency)
            {
                case 0:
                    // Uses the fetched list object itself rather than a copy.
                    shops = items;
                    break;
                case 1:
                    foreach (com.syvanex.data.Shop item in items)
                    {
                        if (ItemHelper.isGem(item))
                        {
                            shops.AddLast(item);
                        }
                    }
                    break;
                case 2:
                    foreach (com.syvanex.data.Shop item in items)
                    {
                        if (ItemHelper.isBloodGem(item))
                        {
                            shops.AddLast(item);
                        }
                    }
                    break;
                case 3:
                    foreach (com.syvanex.data.Shop item in items)
                    {
                        if (ItemHelper.isVirtual(item))
                        {
                            shops.AddLast(item);
                        }
                    }
                    break;
            }
        }

        return RechargeManager.SortItems(shops, itemGroup);
    }

    /// <summary>
    /// Performs the same selection as GetShops, using the window's current ItemGroup, and then
    /// applies the result to the UI.
    /// </summary>
    protected void FilterType(GameObject go, int filterCurrency, int filterModel)
    {
        LinkedList<com.syvanex.data.Shop> shops = new LinkedList<com.syvanex.data.Shop>();
        LinkedList<com.syvanex.data.Shop> items = new LinkedList<com.syvanex.data.Shop>();
        if (filterModel == 0)
        {
            items = GameData.instance.getGroupItems(window.ItemGroup);
        }
        else
        {
            items = GameData.instance.getTypeItems(filterModel);
        }

        if (items != null)
        {
            switch (filterCurrency)
            {
                case 0:
                    shops = items;
                    break;
                case 1:
                    foreach (com.syvanex.data.Shop item in items)
                    {
                        if (ItemHelper.isGem(item))
                        {
                            shops.AddLast(item);
                        }
                    }
                    break;
                case 2:
                    foreach (com.syvanex.data.Shop item in items)
                    {
                        if (ItemHelper.isBloodGem(item))
                        {
                            shops.AddLast(item);
                        }
                    }
                    break;
                case 3:
                    foreach (com.syvanex.data.Shop item in items)
                    {
                        if (ItemHelper.isVirtual(item))
                        {
                            shops.AddLast(item);
                        }
                    }
                    break;
            }
        }

        shops = RechargeManager.SortItems(shops, window.ItemGroup);
        window.list.SetDataSouce(shops);
        // The render coroutine runs on the window rather than on this control. The panel holding
        // this control is hidden next, and deactivating it would stop any coroutine owned here.
        window.StartCoroutine(window.list.RenderTask());
        panel.Hide();
        SetPressedState(go);
        // The codes are saved last, and Focus reads them the next time a filter control is
        // enabled.
        window.FilterCurrency = filterCurrency;
        window.FilterModel = filterModel;
    }
}
