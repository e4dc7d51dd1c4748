/*
 * At Start, builds a grid of item slots from a template, placing clones row by row and giving each
 * AbstractItemSolt its owner grid and slot index. GetItem then finds a slot by that index.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIItemSoltGrid : MonoBehaviour
{
    public int maxItemCount = 12;
    public int maxRows = 4;
    public int maxColumns = 4;

    public GameObject template;
    public int spacing = 128;
    public int padding = 10;
    readonly private List<AbstractItemSolt> mItems;

    public UIItemSoltGrid()
    {
        mItems = new List<AbstractItemSolt>();
    }

    public List<AbstractItemSolt> items
    {
        get
        {
            return this.mItems;
        }
    }

    public AbstractItemSolt GetItem(int slot)
    {
        // Indices at or past the slot count return null.
        return slot >= this.items.Count ? null : this.mItems[slot];
    }

    public void Start()
    {
        if (template != null)
        {
            int num = 0;

            for (int row = 0; row < maxRows; ++row)
            {
                for (int col = 0; col < maxColumns; ++col)
                {
                    GameObject go = NGUITools.AddChild(this.gameObject, template);
                    Transform t = go.transform;
                    // Cell centres: with padding 10 and spacing 128, row 0, column 1 sits at (202,
                    // -74), and rows run downward.
                    t.localPosition = new Vector3(padding + (col + 0.5f) * spacing, -padding - (row + 0.5f) * spacing, 0f);
                    AbstractItemSolt itemBag = go.GetComponent<AbstractItemSolt>();
                    // Added even when the clone has no AbstractItemSolt, so the list index matches
                    // the slot number.
                    this.mItems.Add(itemBag);
                    if (itemBag != null)
                    {
                        itemBag.storage = this;
                        itemBag.solt = num;
                    }
                    // Stops at maxItemCount even when rows times columns is larger; the defaults,
                    // 4 by 4, build only 12 slots.
                    if (++num >= maxItemCount) return;
                }
            }
        }
    }
}
