using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ListComponent<T>: MonoBehaviour
{
    public int loadThreshold;

    public UIGrid grid;

    public GameObject listItemPrefab;
    public GameObject highlightPrefab;

    [HideInInspector]
    public BaseListItem<T> selectedItem;

    [HideInInspector]
    public T selectedData;
    protected UIDraggablePanel mDraggablePanel;
    public bool useSpawner;
    public bool showDimmerWhileLoading;
    protected BetterList<T> mData = null;
    internal bool refreshing = false;
    protected int cachedSize = 0;
    [HideInInspector]
    public bool alwaysAnim;
    public bool autoSelectFirst = true;
    public UIGrid.AnimationType animType = UIGrid.AnimationType.WRAP_X;
    private Vector4 mResetClipRange;

    /// <summary>
    /// The loader of the window the list is on, which its items load their images with.
    /// </summary>
    protected AssetLoader loader { get { return NGUITools.FindInParents<Window>(gameObject).loader; } }

    public event Action<BaseListItem<T>> onItemSelected;
    
    public event Action onFinishedRendered;

    public virtual void SetDataSouce(IEnumerable<T> data)
    {
        if (data == null) return;
        mData = new BetterList<T>();
        mData.SetBuffer(data.ToArray());

        cachedSize = loadThreshold > 0 ?
            Math.Min(mData.size, loadThreshold) :
            mData.size;
    }

    public virtual IEnumerator AddChild(T data)
    {
        this.mData.Add(data);
        if (refreshing) yield break;
        var gameObject = CreateListItem();
        gameObject.SetDataSource(data);
        UIEventListener.Get(gameObject.gameObject).onClick += onSelected;
        renderedItems.Add(gameObject);

        var crt = gameObject.Render(this);
        if (crt != null)
        {
            yield return crt;
        }
        yield return new WaitForFixedUpdate();
        gameObject.gameObject.SetActive(true);
        this.AddChild(gameObject);
        grid.Reposition();
    }
   
    public void Remove(T data)
    {
        if (EqualityComparer<T>.Default.Equals(selectedData, data))
        {
            selectedData = default(T);
            selectedItem = null;
        }
        foreach (var item in renderedItems)
        {
            var itemData = item.data;
            if(EqualityComparer<T>.Default.Equals(itemData, data))
            {
                DestroyImmediate(item.gameObject);
                renderedItems.Remove(item);
                grid.Reposition();
                mDraggablePanel.RefreshBounds();
                break;
            }
            
        }
        mData.Remove(data);
    }

    public BetterList<T> dataArray
    {
        get { return mData; }
    }

    public virtual void OnDisable()
    {
        Reset();
        ReleaseHighLight();
        if (refreshing && showDimmerWhileLoading && ModalDimmer.instance != null)
        {
            ModalDimmer.instance.Hide();
        }
        if (refreshing)
        {
            refreshing = false;
            mDraggablePanel.paused = false;
        }
    }

    public void StopCoroutines()
    {
        bool useDimmer = showDimmerWhileLoading &&
            dataArray != null &&
            dataArray.size > 5;

        if (refreshing)
        {
            refreshing = false;
            if (useDimmer)
            {
                if (ModalDimmer.instance != null)
                {
                    ModalDimmer.instance.Hide();
                }
            }
            if (mDraggablePanel.paused)
            {
                mDraggablePanel.paused = false;
            }
        }
        StopAllCoroutines();
    }

    public virtual IEnumerator RenderTask()
    {
        // a dialog filling its list when it opens runs before the list's own Awake
        while (mDraggablePanel == null) yield return null;
        if (mData != null && mData.size != renderedItems.size)
        {
            var vec4 = mDraggablePanel.panel.clipRange;
            if (vec4.y > mResetClipRange.y ||
                mDraggablePanel.panel.clipRange.x < mResetClipRange.x)
            {
#if DEBUG_MODE
                Debug.LogWarning(mDraggablePanel.panel.name);
                Debug.LogWarning(mDraggablePanel.panel.clipRange);
                Debug.LogWarning(mResetClipRange);
#endif
                yield break;
            }

            var count = Math.Min(mData.size - renderedItems.size, cachedSize);
            if (count > 0)
            {
                refreshing = true;
#if DEBUG_MODE
                Debug.LogFormat("show dimmer : {0}",  showDimmerWhileLoading);
#endif
                mDraggablePanel.paused = true;
                if (showDimmerWhileLoading && ModalDimmer.instance != null)
                {
                    ModalDimmer.instance.Show(true, true);
                }

                var timeStamp = Time.time;
                do
                {
                    var item = CreateListItem();
                    item.gameObject.SetActive(false);
                    item.SetDataSource(mData.buffer[renderedItems.size]);
                    var renderTask = item.Render(this);
                    if (renderTask != null)
                    {
                        yield return renderTask;
                        yield return new WaitForFixedUpdate();
                    }
                    item.gameObject.SetActive(true);
                    
                    this.AddChild(item);
                    UIEventListener.Get(item.gameObject).onClick += onSelected;
                    
                    var idx = renderedItems.size;
                    item.transform.localPosition = mDraggablePanel.IsHorizontally ? 
                        new Vector3(grid.cellWidth * idx, 0, 0) : new Vector3(0, -grid.cellHeight * idx, 0);
                    renderedItems.Add(item);
                    count--;
                } while (count > 0);
                
                if(showDimmerWhileLoading)
                {
                    if(Time.time - timeStamp < 0.2f)
                    {
                        yield return new WaitForSeconds(0.2f);
                    }
                    if(ModalDimmer.instance != null)
                    {
                        ModalDimmer.instance.Hide();
                    }
                }
                
                refreshing = false;
                mDraggablePanel.paused = false;
            }
        }
    }
    private void AddChild(BaseListItem<T> item)
    {
        Transform t = item.transform;
        t.parent = grid.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        item.gameObject.layer = this.gameObject.layer;
    }

    public virtual void Awake()
    {
        grid = GetComponentInChildren<UIGrid>();
        mDraggablePanel = grid.gameObject.FindInParents<UIDraggablePanel>();
        mDraggablePanel.onDragStart += onDragStart;

        if(!showDimmerWhileLoading)
        {
            // 只有设置了加载阈值时才显示遮罩
            showDimmerWhileLoading = loadThreshold > 0;
        }
        if (loadThreshold > 10)
        {
            loadThreshold = 10;
        }
    }

    public void onDragStart()
    {
        if (!refreshing)
        {
            this.StartCoroutine(_onDragStart());
        }
    }

    private IEnumerator _onDragStart()
    {
        if ((mData != null) && (mData.size != renderedItems.size))
        {
            var dataSize = mData.size;
            if (renderedItems.size == dataSize)
                yield break;

            var vec4 = mDraggablePanel.panel.clipRange;
            if (vec4.y > mResetClipRange.y ||
                mDraggablePanel.panel.clipRange.x < mResetClipRange.x)
            {
                yield break;
            }

            var showCount = Math.Min(dataSize - renderedItems.size, cachedSize);
            if (showCount > 0)
            {
                refreshing = true;
                mDraggablePanel.paused = true;

                if (showDimmerWhileLoading && ModalDimmer.instance != null)
                {
                    ModalDimmer.instance.Show(true, true);
                }

                var timeStamp = Time.time;
                do
                {
                    var item = CreateListItem();
                    item.gameObject.SetActive(false);
                    item.SetDataSource(mData.buffer[renderedItems.size]);
                    var renderTask = item.Render(this);
                    if (renderTask != null)
                    {
                        yield return renderTask;
                        yield return new WaitForFixedUpdate();
                    }

                    item.gameObject.SetActive(true);
                    
                    this.AddChild(item);
                    UIEventListener.Get(item.gameObject).onClick += onSelected;
                    var idx = renderedItems.size;
                    item.transform.localPosition = mDraggablePanel.IsHorizontally ? 
                        new Vector3(grid.cellWidth * idx, 0, 0) : new Vector3(0, -grid.cellHeight * idx, 0);
                    renderedItems.Add(item);
                    showCount--;
                }
                while (showCount > 0);

                if (showDimmerWhileLoading)
                {
                    if (Time.time - timeStamp < 0.2f) // 显示时间最短0.2f秒
                    {
                        yield return new WaitForSeconds(0.2f);
                    }
                    if (ModalDimmer.instance != null)
                    {
                        ModalDimmer.instance.Hide();
                    }
                }
                

                refreshing = false;
                mDraggablePanel.paused = false;
            }
        }
    }
    public BaseListItem<T> GetChild(int index)
    {
        return renderedItems.size == 0 ? null : 
            renderedItems[index];
    }
    protected readonly BetterList<BaseListItem<T>> renderedItems = new BetterList<BaseListItem<T>>();
    protected GameObject highlight = null;

    protected virtual void ReleaseHighLight()
    {
        if (highlight != null)
        {
            Spawner.Destroy(highlight.gameObject, false);
            highlight = null;
        }
    }

    public virtual bool Reset(bool clearPool = true)
    {
        if (clearPool)
        {
            if (useSpawner)
            {
                foreach (var item in renderedItems)
                {
                    Spawner.Release(item);
                }
            }
            else
            {
                foreach (var item in renderedItems)
                {
                    if (item != null && item.gameObject != null)
                    {
                        DestroyImmediate(item.gameObject);
                    }
                }
            }
            renderedItems.Clear();
        }

        if (grid == null) return true;

        var cnt = grid.transform.childCount;
        for (; cnt > 0; cnt--)
        {
            var child = grid.transform.GetChild(cnt - 1);
            // 移除之前的监听行为
            UIEventListener.Get(child.gameObject).onClick -= onSelected;
            if(useSpawner)
            {
                Spawner.Release(child.gameObject);
            }
            else
            {
                DestroyImmediate(child.gameObject);
            }
        }
        selectedItem = null;
        selectedData = default(T);
        return true;
    }
    
    private BaseListItem<T> CreateListItem()
    {
        GameObject go;
        if(useSpawner)
        {
            go = Spawner.Create(listItemPrefab, false, false);
        }
        else
        {
            go = (GameObject)Instantiate(listItemPrefab);
            go.SetActive(false);
        }
        BaseListItem<T> gameObject = go.GetComponent<BaseListItem<T>>();
        return gameObject;
    }

    public GameObject Highlight { get { return highlight; } }

    
    public void SetSelectedItem(T data)
    {
        if (refreshing)
        {
            selectedData = data;
        }
        else
        {
            foreach (var c in renderedItems)
            {
                if (EqualityComparer<T>.Default.Equals(c.data, data))
                {
                    onSelected(c.gameObject);
                }
            }
        }
    }

    public void ForceUpdate(T val)
    {
        foreach (var item in renderedItems)
        {
            if (EqualityComparer<T>.Default.Equals(item.data, val))
            {
                item.SetDataSource(val);
                item.ForceRender();
                return;
            }
        }
    }
    /// <summary>
    /// 根据索引更新
    /// </summary>
    /// <param name="index">索引</param>
    /// <param name="val">值</param>
    public void ForceUpdate(int index, T val)
    {
        dataArray[index] = val;
        renderedItems[index].SetDataSource(val);
        renderedItems[index].ForceRender();
    }

    protected virtual void onSelected(GameObject sender)
    {
        BaseListItem<T> item = sender.GetComponent<BaseListItem<T>>();
        UIEventListener eventListener = gameObject.GetComponent<UIEventListener>();
        if (selectedItem == item)
        {
            if (eventListener != null)
            {
                eventListener.OnClick();
            }
            return;
        }
        selectedItem = item;
        selectedData = selectedItem.data;
        
        for (int i = 0, len = mData.size; i < len; ++i)
        {
            if (mData.buffer[i].Equals(selectedData))
            {
                grid.lastSelectedChild = i;
                break;
            }
        }

        if (highlight != null)
        {
            var l = selectedItem.transform;
            highlight.transform.parent = l;
            highlight.transform.localPosition = Vector3.zero;
            var box = l.collider as BoxCollider;
            highlight.transform.localScale = new Vector3(box.size.x, box.size.y, 0);
        }
        else if (highlightPrefab != null)
        {
            highlight = Spawner.Create(highlightPrefab, false, true);

            
            var widget = highlight.GetComponentInChildren<UIWidget>();
            widget.ignoreCaculate = true;
            widget.panel = GetComponent<UIPanel>();
            
            var highlightTrans = selectedItem.transform;

            highlight.transform.parent = highlightTrans;
            highlight.transform.localPosition = Vector3.zero;
            var box = highlightTrans.collider as BoxCollider;

            highlight.transform.localScale = new Vector3(box.size.x, box.size.y, 0);

            NGUITools.SetActive(highlight, true);
        }

        if (onItemSelected != null)
        {
            onItemSelected(selectedItem);
        }
        
        if(eventListener != null)
        {
            eventListener.OnClick();
        }
    }

    public virtual void Repostion(bool isFirstRender = true)
    {
        grid.Reposition();
        if (isFirstRender)
        {
            mDraggablePanel.ResetPosition();
        }
        else
        {
            mDraggablePanel.EnsureInBounds();
        }
    }

    public BetterList<BaseListItem<T>> GetListItems()
    {
        return renderedItems;
    }

    public virtual void OnDestroy()
    {
        mData = null;
        renderedItems.Clear();
        mDraggablePanel.onDragStart -= onDragStart;
        ReleaseHighLight();
    }

    public void ScrollToLast()
    {
        mDraggablePanel.ScrollToEnd();
    }
    public void ScrollTo(int index)
    {
        this.grid.scrollPanelTo(index);
        onDragStart();
    }

    protected void triggeronItemSelected()
    {
        if(onItemSelected != null)
        {
            onItemSelected(selectedItem);
        }
    }
    protected void triggerListener()
    {
        var val = base.gameObject.GetComponent<UIEventListener>();
        if (val != null)
        {
            val.OnClick();
        }
    }

}
