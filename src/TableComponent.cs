/*
 * Shows a list of T values as prefab items that a UIGrid lays out inside a draggable panel, with
 * one item selected and highlighted. SetDataSouce copies the values into mData. RenderTask, run as
 * a coroutine, clears the items shown before and makes one per value in order, waiting on each
 * item's own render before activating it and parenting it to the grid. AddChild(T) and Remove keep
 * mData and renderedItems in step for a single value. Clicks on items go to onSelected, which
 * works with selectedItem, selectedData and highlight, the same state that Remove, OnDisable and
 * ReleaseHighLight use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class TableComponent<T>: MonoBehaviour
{
    public UIGrid grid;

    public GameObject listItemPrefab;
    public GameObject highlightPrefab;

    [HideInInspector]
    public BaseListItem<T> selectedItem;
    public UIGrid.AnimationType animType = UIGrid.AnimationType.ARRANGEMENT;

    private UIDraggablePanel mDraggablePanel;
    public bool useSpawner;

    private BetterList<T> mData = null;
    /// <summary>
    /// While this is true, AddChild(T) only records the value in mData without making an item, and
    /// OnDisable hides the dimmer.
    /// </summary>
    private bool refreshing = false;

    public T selectedData;
    protected readonly LinkedList<BaseListItem<T>> renderedItems =
        new LinkedList<BaseListItem<T>>();
    private GameObject highlight = null;
    public event Action<BaseListItem<T>> onItemSelected;

    public virtual void SetDataSouce(IEnumerable<T> data)
    {
        // The highlight is released even when data is null, but in that case the old mData is
        // kept.
        ReleaseHighLight();
        if (data == null) return;

        mData = new BetterList<T>();
        // ToArray builds a new array, so later changes to the passed sequence do not change the
        // list.
        mData.SetBuffer(data.ToArray());
    }

    public BetterList<T> dataArray
    {
        get { return mData; }
    }

    public void OnDisable()
    {
        if (refreshing)
        {
            UIDimmer.instance.Hide();
        }
        Reset();
        ReleaseHighLight();
        selectedItem = null;
        selectedData = default(T);
    }

    /// <summary>
    /// Makes an item for each entry of the data, in order, in place of those shown before; the one
    /// holding selectedData comes selected.
    /// </summary>
    public virtual IEnumerator RenderTask()
    {
        // The selection is kept in a local, so the comparison below uses the value it had when
        // rendering began.
        T selected = selectedData;
        Reset();
        // The null check runs on each pass because the loop yields, and OnDestroy sets mData to
        // null; the loop then stops.
        for (int i = 0; mData != null && i < mData.size; i++)
        {
            var item = CreateListItem();
            item.SetDataSource(mData.buffer[i]);
            UIEventListener.Get(item.gameObject).onClick += onSelected;
            // The item joins renderedItems before its render is awaited, so a Reset during the
            // wait still frees it.
            renderedItems.AddLast(item);
            var crt = item.Render(this);
            if (crt != null)
                yield return crt;
            item.gameObject.SetActive(true);
            AddChild(item);
            // With a default selected value, any item whose data equals default(T) is selected.
            if (EqualityComparer<T>.Default.Equals(item.data, selected))
                onSelected(item.gameObject);
        }
        grid.Reposition();
    }
    private void AddChild(BaseListItem<T> item)
    {
        Transform t = item.transform;
        // Local position, rotation and scale are reset so the grid's Reposition places every item
        // from the same start.
        t.parent = grid.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        item.gameObject.layer = this.gameObject.layer;
    }

    public IEnumerator AddChild(T data)
    {
        mData.Add(data);
        // While refreshing, the value is stored but no item is made.
        if (refreshing) yield break;
        var gameObject = CreateListItem();
        gameObject.SetDataSource(data);
        UIEventListener.Get(gameObject.gameObject).onClick += onSelected;
        renderedItems.AddLast(gameObject);

        var crt = gameObject.Render(this);
        if (crt != null)
        {
            yield return crt;
        }
        gameObject.gameObject.SetActive(true);
        this.AddChild(gameObject);
        grid.Reposition();
    }
    public void Modify(T data)
    {
    }
    public void Remove(T data)
    {
        // prev trails the loop by one item, so after a removal the item before the removed one can
        // take the selection.
        BaseListItem<T> prev = null;
        foreach (var item in renderedItems)
        {
            var itemData = item.data;
            if (EqualityComparer<T>.Default.Equals(itemData, data))
            {
                if (selectedItem != null && EqualityComparer<T>.Default.Equals(selectedItem.data, data))
                {
                    ReleaseHighLight();
                }
                DestroyImmediate(item.gameObject);
                // Removing from the LinkedList during the foreach only works because the break
                // follows at once, before the enumerator moves on.
                renderedItems.Remove(item);
                grid.Reposition();
                mDraggablePanel.RefreshBounds();
                break;
            }
            prev = item;
        }
        mData.Remove(data);
        // DestroyImmediate makes Unity's null check treat the removed item as null. So with items
        // A, B and C, removing the selected B selects A, and removing the selected A selects B,
        // the first that remains.
        if (selectedItem == null)
        {
            if (prev != null)
            {
                onSelected(prev.gameObject);
            }
            else if (renderedItems.Count > 0)
            {
                onSelected(renderedItems.First.Value.gameObject);
            }
        }
    }
    public void ScrollToLast()
    {
        mDraggablePanel.ScrollToEnd();
    }
    public virtual void Awake()
    {
        grid = GetComponentInChildren<UIGrid>();
        mDraggablePanel = grid.gameObject.FindInParents<UIDraggablePanel>();
    }
    public void Reset()
    {
        if (useSpawner)
        {
            foreach (var item in renderedItems)
            {
                // Pooled items go back to Spawner; otherwise the items are destroyed, and ones
                // already destroyed are skipped.
                Spawner.Release(item);
            }
        }else {
            foreach (var item in renderedItems)
            {
                if (item != null)
                {
                    DestroyImmediate(item.gameObject);
                }
            }
        }
        
        renderedItems.Clear();
    }
    protected virtual BaseListItem<T> CreateListItem()
    {
        GameObject go;
        if (useSpawner) //使用spawmer时，不用检测prefab状态
        {
            go = Spawner.Create(listItemPrefab, false, false);
        }
        else
        {
            go = (GameObject)Instantiate(listItemPrefab);
            // The copy starts inactive and stays hidden until the caller activates it after its
            // render.
            go.SetActive(false);
        }

        BaseListItem<T> gameObject = go.GetComponent<BaseListItem<T>>();
        return gameObject;
    }

    public void Select(GameObject selectditem)
    {
        onSelected(selectditem);
    }

    public void Repostion()
    {
        grid.Reposition();
        // ResetPosition moves the panel back to its start after the layout.
        mDraggablePanel.ResetPosition();
    }
    public LinkedList<BaseListItem<T>> GetListItems()
    {
        return renderedItems;
    }

    public virtual void OnDestroy()
    {
        mData = null;
        Reset();
        renderedItems.Clear();
        ReleaseHighLight();
    }

    protected virtual void ReleaseHighLight()
    {
        if (highlight != null)
        {
            var wid = highlight.GetComponentInChildren<UIWidget>();
            if (wid != null)
            {
                // The widget is detached from this panel before the highlight goes back to
                // Spawner.
                wid.panel = null;
            }
            Spawner.Destroy(highlight, false);
            highlight = null;
        }
    }
}
