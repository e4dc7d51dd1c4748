using System.Collections;
using UnityEngine;

/// <summary>
/// The loadouts of EquipWindow, one page each; the page shown is the window's selected tab.
/// Tapping a slot opens the depot to pick an item for it.
/// </summary>
public class EquipCarousel : MonoBehaviour
{
    private DynamicListCarousel mCarousel;
    private EquipWindow window;

    public void Awake()
    {
        mCarousel = GetComponent<DynamicListCarousel>();
        mCarousel.onActivePosition += onActivePosition;
        window = NGUITools.FindInParents<EquipWindow>(gameObject);
    }

    EquipCarouselItemSlot current
    {
        get { return mCarousel.current.GetComponent<EquipCarouselItemSlot>(); }
    }

    /// <summary>
    /// Shows the selected loadout; when it is already shown its page is drawn again.
    /// </summary>
    public IEnumerator Render()
    {
        mCarousel.SetItemCount(EquipManager.EquipCount);
        int tab = Mathf.Clamp(window.selectedTab, 0, Mathf.Max(0, EquipManager.EquipCount - 1));
        if (mCarousel.activeIndex == tab)
        {
            yield return StartCoroutine(current.Render());
        }
        else
        {
            mCarousel.SetActivePosition(tab, true);
        }
    }

    private void onActivePosition(GameObject previous, GameObject selected, int position)
    {
        window.selectedTab = position;
        EquipCarouselItemSlot slot = selected.GetComponent<EquipCarouselItemSlot>();
        slot.tab = position;
        NGUITools.SetActive(selected, true);
        StartCoroutine(slot.Render());
    }

    public void changeEquip(int position, int id)
    {
        StartCoroutine(current.changeEquip(position, id));
    }

    public void clearEquip(int position)
    {
        current.Reset(position);
    }

    public void recoverDuration()
    {
        current.recoverDuration();
    }

    /// <summary>
    /// Opens the depot on the items that fit the tapped slot, or the shop prompt when none is owned.
    /// </summary>
    public static void onEquipPick(GameObject sender)
    {
        EquipPicker picker = sender.GetComponent<EquipPicker>();
        CurrentPicker.instance.equipGroup = picker.group;
        CurrentDepot.InitializeWeaponGroup(picker.group, picker.position);
        if (CurrentDepot.filteredItems.Count == 0)
        {
            DialogMgr.Load("GoShop");
            return;
        }
        DepotWindow window = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
        if (window != null)
        {
            window.isPickingEquip = true;
            WindowMgr.Show(window, true, false);
        }
    }
}
