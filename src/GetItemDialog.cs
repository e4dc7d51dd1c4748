/*
 * Shows a newly obtained item, looked up from the integer reward data, with its icon, name, star
 * level and level tag, and offers to equip it. PrepareResources finds the item and sorts it by
 * equip position into a gun, attachment, other equippable or non-equippable case. It then sets up
 * the prev/next selector and its label and loads the icon, and Draw fills in the name and texture.
 * The prev/next handlers move curEquipTab through gun slots, actors or enabledSet entries, and
 * onEquip uses that tab to equip or attach the item before hiding the dialog. OnDisable clears
 * both lists and the texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetItemDialog : BaseRewardDialog<int>
{
    public UILabel itemName;
    public UITexture itemTexture;

    private string itemPath;
    private com.syvanex.data.Item item;
    public UIButton next;
    public UIButton prev;
    public UIButton equip;
    public UILabel btnLabel;
    private bool isEquipState;
    public UILabel equipLabel;
    /// <summary>
    /// Zero-based position of the prev/next selector, reset to 0 each time PrepareResources runs.
    /// </summary>
    private int curEquipTab;
    /// <summary>
    /// Bullet entries picked by curEquipTab; the label shows the entry plus one.
    /// </summary>
    private readonly List<int> enabledSet;
    public EquipLevel equipLevel;
    public UILabel leftTime;
    /// <summary>
    /// Role ids for attachments, replaced by EquipManager.Actors in PrepareResources and indexed by
    /// curEquipTab.
    /// </summary>
    private List<int> actors;
    private ItemType itemType;
    public UISprite levelTag;

    public GetItemDialog()
    {
        enabledSet = new List<int>();
        actors = new List<int>();
    }

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(next.gameObject).onClick += onNextTab;
        UIEventListener.Get(prev.gameObject).onClick += onPrevTab;
        UIEventListener.Get(equip.gameObject).onClick += onEquip;

        if (btnLabel == null)
        {
            btnLabel = equip.GetComponentInChildren<UILabel>();
        }

        Judger.GetLevelTag(transform, ref levelTag);
    }

    private void onEquip(GameObject sender)
    {
        // While the beginner wizard is showing, the button only closes the dialog, and
        // SetEquipState gives it a different caption.
        if (GreenHandWizzard.instance.isShow())
        {
            DialogMgr.Hide(this);
            return;
        }
        // isEquipState is false for items with no usable equip position, so for those the button
        // only closes the dialog.
        if(isEquipState && item != null)
        {
            if(itemType == ItemType.Bullet)
            {
                if(curEquipTab >= 0 && curEquipTab < enabledSet.Count)
                    DepotManager.SetActiveEquip(enabledSet[curEquipTab], item.equipPos, curData);
            }
            else if(itemType == ItemType.Gun)
            {
                // For guns the tab itself is the slot number, running from 0 to
                // EquipManager.EquipCount - 1.
                DepotManager.SetActiveEquip(curEquipTab, item.equipPos, curData);
            }
            else if(itemType == ItemType.Subjoin)
            {
                if(curEquipTab >= 0 && curEquipTab < actors.Count)
                    DepotManager.Attach(actors[curEquipTab], item.equipPos, item.id);
            }
            else
            {
                // Other equippables have no slot choice, so -1 is passed as the slot.
                DepotManager.SetActiveEquip(-1, item.equipPos, curData);
            }
        }
        DialogMgr.Hide(this);
    }

    private void onNextTab(GameObject sender)
    {
        curEquipTab++;
        // Moving forward always leaves an earlier tab, so prev comes on; next stays on only while
        // another entry follows, e.g. with 3 actors, tab 1 gives 1 < 2 and next stays on, while
        // tab 2 turns it off.
        prev.isEnabled = true;

        if (itemType == ItemType.Subjoin)
        {
            equipLabel.text = CsRoleMgr.instance.GetRoleById(actors[curEquipTab]).name;
            next.isEnabled = curEquipTab < actors.Count - 1;
            return;
        }

        if(itemType == ItemType.Bullet)
        {
            equipLabel.text = TextPool.Get(204, enabledSet[curEquipTab] + 1);
            next.isEnabled = curEquipTab < enabledSet.Count - 1;
            return;
        }

        // Guns show the one-based slot number, so tab 0 reads as 1.
        equipLabel.text = TextPool.Get(204, curEquipTab + 1);
        next.isEnabled = curEquipTab < EquipManager.EquipCount - 1;
    }

    private void onPrevTab(GameObject sender)
    {
        curEquipTab--;
        next.isEnabled = true;
        // prev turns off once tab 0 is reached.
        prev.isEnabled = curEquipTab > 0;

        if(itemType == ItemType.Subjoin)
        {
            equipLabel.text = CsRoleMgr.instance.GetRoleById(actors[curEquipTab]).name;
            return;
        }
        if (itemType == ItemType.Bullet)
        {
            equipLabel.text = TextPool.Get(204, enabledSet[curEquipTab] + 1);
            return;
        }
        equipLabel.text = TextPool.Get(204, curEquipTab + 1);
    }

    private void SetEquipState(bool state)
    {
        isEquipState = state;
        if(GreenHandWizzard.instance.isShow())
        {
            btnLabel.text = TextPool.Get(481);
        }
        else
        {
            // The caption depends on whether pressing the button will equip the item.
            btnLabel.text = !isEquipState ? TextPool.Get(105) : TextPool.Get(205);
        }
    }

    protected override IEnumerator PrepareResources()
    {
        curEquipTab = 0;

        item = GameData.instance.getItem(curData);
        if (item != null)
        {
            leftTime.gameObject.SetActive(false);
            equipLevel.SetLevel(item.star);
            Judger.SetLevelTag(levelTag, item.levelTag);

            // Positions 11, 12 and 50 count as guns: the selector walks the EquipCount slots from
            // the first one, with prev disabled.
            if(item.equipPos == 11 || item.equipPos == 12 || item.equipPos == 50)
            {//武器
                itemType = ItemType.Gun;
                prev.gameObject.SetActive(true);
                prev.isEnabled = false;
                next.gameObject.SetActive(true);
                next.isEnabled = EquipManager.EquipCount > 1;
                equipLabel.gameObject.SetActive(true);
                equipLabel.text = TextPool.Get(204, 1);
                SetEquipState(true);
            }
            else if (Judger.IsSubjoin(item))
            {
                itemType = ItemType.Subjoin;
                // Attachments choose a role, and the label shows the role's name rather than a
                // number.
                actors = EquipManager.Actors;

                prev.gameObject.SetActive(true);
                prev.isEnabled = false;
                next.gameObject.SetActive(true);
                next.isEnabled = actors.Count > 1;
                equipLabel.gameObject.SetActive(true);
                equipLabel.text = CsRoleMgr.instance.GetRoleById(actors[curEquipTab]).name;
                SetEquipState(true);
            }
            else if(item.equipPos != 21 && item.equipPos != 22 && item.equipPos > 0)
			{
                itemType = ItemType.Other;
                prev.gameObject.SetActive(false);
                next.gameObject.SetActive(false);
                equipLabel.gameObject.SetActive(false);
                SetEquipState(true);
            }
            else
            {
                // Position 21, 22 or anything at or below 0 cannot be equipped; itemType keeps its
                // earlier value, but isEquipState false stops onEquip from using it.
                prev.gameObject.SetActive(false);
                next.gameObject.SetActive(false);
                equipLabel.gameObject.SetActive(false);
                SetEquipState(false);
            }
        }
        else
        {
            // Unknown item id: no icon is loaded, and Draw leaves the name and icon unset.
            yield break;
        }

        // The icon is loaded only when the current window has a loader, and the coroutine waits
        // for that load to finish.
        var loader = WindowMgr.current.loader;

        if (loader != null)
        {
            itemPath = GameData.instance.GetIconPath(item);
            yield return loader.Load(itemPath);
        }
    }

    protected override void Draw()
    {
        if (item == null)
        {
            return;
        }
        Texture2D itemIcon = AssetLoader.getResource<Texture2D>(itemPath);
        // The shown name is built from the item and the time DepotManager.GetNewTime returns for
        // its id.
        itemName.text = GameData.ItemName(item, DepotManager.GetNewTime(item.id));
        itemTexture.mainTexture = itemIcon;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        enabledSet.Clear();
        actors.Clear();
        // Clearing the texture keeps the previous item's icon from showing on the next display.
        itemTexture.mainTexture = null;
        Judger.SetLevelTag(levelTag);
    }

    public override void OnEnable()
    {
        // Both selector buttons start disabled until PrepareResources decides which of them to
        // enable.
        next.isEnabled = prev.isEnabled = false;
        base.OnEnable();
    }

    private enum ItemType
    {
        Bullet = 0,
        Gun = 1,
        Subjoin = 2,
        Other = 3,
    }
}
