/*
 * Drives the equipment window. Four buttons open the depot, the equip purchase dialog, the
 * barracks window and a group exhibition modal. EquipManager events are handled only while the
 * component is enabled, and they update the carousel for the tab held in selectedTab. Setting
 * selectedTab also writes the value into CurrentPicker.instance.tab, so the shared picker follows
 * the window's tab. Change and repair events are dropped until IsPrepared reports true. onRepair
 * adds up the missing durability across the selected group and asks UserManager before repairing
 * it.
 */
using com.syvanex.data;
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System;
using equip =com.syvanex.equip;
public class EquipWindow : Window {
	public UIButton buyEquipGroup;
	int mSelectTab;
	public GameObject enterDepot;
    public GameObject buyRole;
    public GameObject viewDetail;
    public EquipCarousel mEquipCarousel;

	[HideInInspector]
	public int selectedTab {
		get {
			return mSelectTab;
		}
        set {
			mSelectTab = value;
            CurrentPicker.instance.tab = value;
        }
	}
	public override void Awake ()
	{
        base.Awake();
		UIEventListener.Get(buyEquipGroup.gameObject).onClick+=onBuyGroup;
		UIEventListener.Get(enterDepot).onClick+=onEnterDepot;
        UIEventListener.Get(buyRole).onClick+=OnBuyRole;
        UIEventListener.Get(viewDetail).onClick += OnViewDetail;
    }

	void onEnterDepot(GameObject go){
		DepotWindow window = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
		window.isPickingEquip = false;
        // Picker and depot are both switched to group 1 before the window is shown, so the depot
        // opens on that group whatever tab is selected here.
        CurrentPicker.instance.equipGroup = 1;
        CurrentDepot.ChangeWeaponGroup(1, 0);
        WindowMgr.Show(window, true, false);

	}
	/// <summary>
	/// These subscriptions pair with the removals in OnDisable, so a hidden window gets no equip
	/// events.
	/// </summary>
	public void OnEnable() {
		EquipManager.onEquipChanged +=onEquipChange;
		EquipManager.onEquipGroupRepaired +=onEquipGroupRepair;
        EquipManager.onEquipTabAdded += onequipTabAdded;
        EquipManager.onEquipRemoved += onEquipRemoved;
    }
    public override void OnDisable() {
        base.OnDisable();
        EquipManager.onEquipChanged -= onEquipChange;
        EquipManager.onEquipGroupRepaired -= onEquipGroupRepair;
        EquipManager.onEquipTabAdded -= onequipTabAdded;
        EquipManager.onEquipRemoved -= onEquipRemoved;
    }
    void onequipTabAdded(int tab)
    {
        StartCoroutine(mEquipCarousel.Render());
    }
    void onEquipRemoved(int tab, int pos)
    {
        // Removals on other tabs are ignored because the carousel only shows the selected tab.
        if (selectedTab == tab)
            mEquipCarousel.clearEquip(pos);
    }
	public void Start () {
        selectedTab = EquipManager.defaultActiveIndex;
    }
	void onEquipChange(int tab,int position,int id)
	{
        if (!IsPrepared())
        {
            // not yet prepared, ignore events
            return;
        }
		if(tab!=selectedTab)
			return;
		mEquipCarousel.changeEquip(position,id);
	}
	void onEquipGroupRepair(int tab)
	{
        if(!IsPrepared())
        {
            return;
        }
        // A repair event moves selectedTab, and through it the picker, to the repaired group
        // before the durability display is restored.
        selectedTab = tab;
		mEquipCarousel.recoverDuration();
	}

    protected override IEnumerator RenderTask()
    {
        yield return StartCoroutine(mEquipCarousel.Render());
    }
    void onBuyGroup(GameObject go){
        // At 10 or more groups a notice is shown instead of the purchase dialog.
        if (EquipManager.EquipCount >= 10)
        {
            Callboard.Show(350);
            return;
        }
        DialogMgr.Load("GetEquipBar");
	}
    void OnBuyRole(GameObject go)
    {
        WindowMgr.LoadWindow("BarrackWindow");
    }
    void OnViewDetail(GameObject go)
    {
        Exhibition.SetType(Exhibition.Type.Group, selectedTab);
        ModalMgr.Load("Exhibition");
    }

    public void onRepair()
    {
        // A negative selectedTab means no group is selected, so a notice is shown instead of a
        // repair.
        if (selectedTab >= 0)
        {
            var equip = EquipManager.GetEquip(selectedTab);
            int total = 0;
            foreach (var kv in equip.equipmap)
            {
                var dyn = DepotManager.GetDynamic(kv.Value);
                var data = GameData.instance.getItem(dyn.id);
                // Each item adds its lost durability: an item with durability 100 and current
                // duration 70 adds 30.
                total += data.durability - dyn.duration;
            }
            if (UserManager.CanRepair(total))
            {
                EquipManager.RepairGroup(selectedTab);
            }
        }
        else
        {
            Callboard.Show(42);
        }
    }
}
