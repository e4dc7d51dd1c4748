/*
 * A scrolling list of Shop entries built on ListComponent. SetDataSouce clears the scroll position
 * and selection before new data arrives. onSelected, reached directly or through Trigger, moves a
 * highlight onto the clicked row. SetBuyState refreshes rows after a purchase or equip change.
 * Filter shows or hides already rendered rows without rebuilding the data.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class ShopListMgr : ListComponent<Shop>
{
    [HideInInspector]
    public ShopWindow window;

    /// <summary>
    /// For a purchase (isEquip false), only the first rendered row with the matching shop id is
    /// updated before returning. For an equip change, or when no row matches, every rendered row
    /// redraws through ForceUpdate.
    /// </summary>
    public void SetBuyState(int id, bool isEquip = false)
    {
        if (!isEquip)
        {
            foreach (var item in renderedItems)
            {
                if (item.data.id == id)
                {
                    ShopListItem shopItem = (ShopListItem)item;
                    // Rows that can't be bought again get the owned icon and lose their buy
                    // button; rebuyable rows just hide the icon.
                    if (!ShopListItem.CanRebuy(shopItem.data.itemId))
                    {
                        (shopItem.ownerStateSprite).spriteName = "Icon_owned";
                        shopItem.ownerStateSprite.gameObject.SetActive(true);
                        shopItem.buyBtn.gameObject.SetActive(false);
                    }
                    else
                    {
                        shopItem.ownerStateSprite.gameObject.SetActive(false);
                    }
                    return;
                }
                
            }
        }
        ForceUpdate();
    }

    
    public override void Awake()
    {
        base.Awake();
        alwaysAnim = true;
    }

    public Shop getFirstItem()
    {
        // Returns the first element of dataArray, or null when it is empty.
        IEnumerator<Shop> enumerator = dataArray.GetEnumerator();
        return enumerator.MoveNext() ? enumerator.Current : null;
    }

    public override void SetDataSouce(IEnumerable<Shop> data)
    {
        // Reset runs before the base stores the new data. Scroll, highlight and selection are
        // cleared afterwards, so no earlier row stays selected.
        Reset(true);
        base.SetDataSouce(data);
        mDraggablePanel.ResetPosition();
        ReleaseHighLight();
        selectedData = null;
        selectedItem = null;
    }

    /// <summary>
    /// t = 0 shows every row, 1 shows rows ItemHelper reports as gem or blood gem, and 2 shows
    /// virtual ones. Any other value leaves visibility as it was. Repostion then lays the rows out
    /// again.
    /// </summary>
    public void Filter(int t)
    {
        var items = GetListItems();
        foreach (ShopListItem item in items)
        {
            Shop shop = GameData.instance.getShop(item.data.id);
            switch (t)
            {
                case 0:
                    NGUITools.SetActive(item.gameObject, true);
                    break;

                case 1:
                    NGUITools.SetActive(item.gameObject, ItemHelper.isBloodGem(shop) || ItemHelper.isGem(shop));
                    break;

                case 2:
                    NGUITools.SetActive(item.gameObject, ItemHelper.isVirtual(shop));
                    break;

                default:
                    break;
            }
        }
        Repostion(true);
    }

    public void Trigger(GameObject sender)
    {
        onSelected(sender);

        // Records the selected data's index in mData as the grid's last selected child; if the
        // data is not found, the old value stays.
        for (int i = 0, imax = mData.size; i < imax; ++i)
        {
            if (mData.buffer[i].Equals(selectedData))
            {
                grid.lastSelectedChild = i;
                break;
            }
        }
        triggerListener();
    }

    protected override void onSelected(GameObject sender)
    {
        ShopListItem clicked = sender.GetComponent<ShopListItem>();
        // Clicking the row that is already selected does nothing and raises no selection event.
        if (selectedItem == clicked) { return; }

        selectedItem = clicked;
        selectedData = selectedItem.data;
        if (highlight != null)
        {
            Transform selectedTran = selectedItem.transform;
            highlight.transform.parent = selectedTran;
            highlight.transform.localPosition = Vector3.zero;
        }
        else if (highlightPrefab != null)
        {
            // The first selection spawns the highlight from the prefab and sizes it to the row's
            // BoxCollider, which the cast requires. Later selections only reparent it.
            highlight = Spawner.Create(highlightPrefab, false, true);
            var widget = highlight.GetComponent<UIWidget>();
            widget.ignoreCaculate = true;
            widget.panel = GetComponent<UIPanel>();

            Transform selectedTran = selectedItem.transform;
            highlight.transform.parent = selectedTran;
			highlight.transform.localPosition = Vector3.zero;
            BoxCollider collider = (BoxCollider)selectedTran.collider;
            highlight.transform.localScale = new Vector3(collider.size.x, collider.size.y, 0);
            NGUITools.SetActive(highlight, true);
        }

        triggeronItemSelected();
    }

    protected override void ReleaseHighLight()
    {
        ShopListItem item = selectedItem as ShopListItem;
        if (item != null)
        {
            item.background.color = Color.white;
        }
    }

    public void ForceUpdate()
    {
        foreach (var item in renderedItems)
        {
            ((ShopListItem)item).RenderGeneraInfo();
        }
    }
}
