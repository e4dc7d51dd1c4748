using UnityEngine;

/// <summary>
/// Selecting an item of the table: the item clicked becomes the selected one, the highlight moves
/// onto it and onItemSelected is told; clicking the selected one again does nothing.
/// </summary>
public partial class TableComponent<T>
{
    protected virtual void onSelected(GameObject sender)
    {
        BaseListItem<T> item = sender.GetComponent<BaseListItem<T>>();
        if (item == null || selectedItem == item)
            return;
        selectedItem = item;
        selectedData = item.data;

        Transform target = item.transform;
        if (highlight == null && highlightPrefab != null)
            highlight = Spawner.Create(highlightPrefab, false, true);
        if (highlight != null)
        {
            highlight.transform.parent = target;
            highlight.transform.localPosition = Vector3.zero;
            BoxCollider box = target.collider as BoxCollider;
            if (box != null)
                highlight.transform.localScale = new Vector3(box.size.x, box.size.y, 0);
            NGUITools.SetActive(highlight, true);
        }

        if (onItemSelected != null)
            onItemSelected(selectedItem);
    }
}
