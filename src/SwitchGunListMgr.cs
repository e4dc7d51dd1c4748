/*
 * Lists the player's equipped items in a draggable grid. Dragging to a new entry requests a weapon
 * switch through GameUIFacade.onSwitchWeapon, a Gun_Pick event replaces the entry with the same
 * equip position, and selecting an entry calls onBulletFill. Render rebuilds the list from the
 * player's equip list, while UpdateData patches it in place. Both then scroll to the entry whose
 * equipPos matches the given weapon position.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using client.data;

public class SwitchGunListMgr : ListComponent<Item>
{
    /// <summary>
    /// Index of the entry in view; a drag that lands on it requests nothing.
    /// </summary>
    private int currentWeaponIndex;

    public override void Awake()
    {
        base.Awake();
        EventManager.AddListener(BattleEvent.Gun_Pick, onPickWeapon);

        grid.dragNewContentAround += OnNewWeaponDragged;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventManager.RemoveListener(BattleEvent.Gun_Pick, onPickWeapon);
    }

    /// <summary>
    /// Left empty, so nothing from the base class runs on disable.
    /// </summary>
    public override void OnDisable()
    {
    }

    private void OnNewWeaponDragged(int index)
    {
        if (currentWeaponIndex == index)
        {
            return;
        }

        currentWeaponIndex = index;
        Item weapon = mData[index];
        if (GameUIFacade.onSwitchWeapon != null)
        {
            GameUIFacade.onSwitchWeapon(weapon.id, weapon.equipPos);
        }
    }


    void onPickWeapon(GameEvent evt)
    {
        client.ItemPick data = (client.ItemPick)evt.data;
        // Searching from the end means only the last entry with the picked position is replaced.
        for (int i = mData.size - 1; i >= 0; i--)
        {
            if (mData[i].equipPos == data.pos)
            {
                Item item = GameData.instance.getItem(data.id);
                ForceUpdate(i, item);
                break;
            }
        }
    }

    public void Render(client.data.PlayerData playerData)
    {
        mData = playerData.GetEquipList();
        cachedSize = mData.size;

        StartCoroutine(RenderPosTask(playerData.weaponpos));
    }

    IEnumerator RenderPosTask(int weaponPos)
    {
        // Scrolling waits until RenderTask has finished, so the entries exist when it runs.
        yield return StartCoroutine(RenderTask());

        Scrolling(weaponPos);
    }

    public void UpdateData(client.data.PlayerData playerData, int weaponPos)
    {
        BetterList<Item> itemList = playerData.GetEquipList();
        int i = 0;
        // Entries are compared index by index, and only those that differ are replaced. Old
        // entries beyond the new list are then removed, and new ones beyond the old list are
        // appended through AddChild coroutines.
        while (i < mData.size && i < itemList.size)
        {
            if (!itemList[i].Equals(mData[i]))
            {
                ForceUpdate(i, itemList[i]);
            }
            i = i + 1;
        }
        while (i < mData.size)
        {
            Remove(mData[i]);
        }
        while (i < itemList.size)
        {
            StartCoroutine(AddChild(itemList[i++]));
        }
        Scrolling(weaponPos);
    }

    void Scrolling(int weaponpos)
    {
        for (int i = mData.size - 1; i >= 0; i--)
        {
            if (weaponpos == mData[i].equipPos)
            {
                // Recording the index first means a later drag report for the same entry does not
                // request a switch.
                currentWeaponIndex = i;
                ScrollTo(i);
                break;
            }
        }
    }

    protected override void onSelected(GameObject sender)
    {
        BaseListItem<Item> item = sender.GetComponent<BaseListItem<Item>>();
        selectedItem = item;
        selectedData = selectedItem.data;
        if (GameUIFacade.onBulletFill != null)
        {
            GameUIFacade.onBulletFill();
        }
    }
}
