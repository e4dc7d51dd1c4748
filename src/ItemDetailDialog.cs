/*
 * Shows details for one item. ShowItem stores the item and displays it at once if the dialog is
 * active, otherwise OnEnable displays it. Closing the dialog forgets the item.
 */
using UnityEngine;
using com.syvanex.data;

public class ItemDetailDialog : Dialog
{
    public ItemDetailControl itemDetail;

    Item item;

    public void ShowItem(Item item)
    {
        this.item = item;

        if(gameObject.activeSelf)
        {
            itemDetail.Show(item);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        if(item != null)
        {
            itemDetail.Show(item);
        }

        // Clicking the dimmed background closes the dialog.
        UIDimmer.instance.backgroundClickedDelegate = onClose;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        item = null;
    }
}
