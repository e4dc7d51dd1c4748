/*
 * Keeps a bounded, sliding window of list items in a grid inside a draggable panel, loading more
 * data at either end as the user drags. InitialRender fills the window from a first batch,
 * instantiates one prefab per element, and lays each out by its absolute index. Each drag start
 * runs _onDragStart, which compares the panel's clip offset with the first and last item to choose
 * PrependTask or AppendTask. Those tasks pause the panel, call AsyncRequestData and start a
 * timeout. OnAsyncDataLoaded then destroys overflow items at the far end, fills rangeData, builds
 * and places the new items, and clears the shared rendering flag that blocks other loads
 * meanwhile.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

/// <summary>
/// Grid positions and map keys both use the absolute data index, not the position within the
/// window, so an element keeps its grid cell as the window slides.
/// </summary>
public class DynamicList<T> : MonoBehaviour
{
    public UIGrid grid;

    public UIDraggablePanel draggablePanel;

    public bool showDimmerWhileLoading;

    /// <summary>
    /// Capacity given to RangedData in Awake, and the ceiling OnAsyncDataLoaded uses to work out
    /// how many old items to destroy; it must be set before Awake runs.
    /// </summary>
    public int rangeCount;

    /// <summary>
    /// Largest batch that PrependTask or AppendTask asks for in one request.
    /// </summary>
    public int refreshingCount;

    /// <summary>
    /// Seconds HandleOutofTimeLoading waits before abandoning a pending request and unpausing the
    /// panel.
    /// </summary>
    public float loadingOutTime;

    RangedData<T> rangeData;

	public GameObject listItemPrefab;

	/// <summary>
	/// Exclusive upper bound for appends: AppendTask never asks for indices at or past it.
	/// </summary>
	public int maxIndex;
	/// <summary>
	/// Maps an absolute data index to its instantiated item; Dictionary.Add throws on a duplicate
	/// index.
	/// </summary>
	readonly Dictionary<int, GameObject> indexItemmap;

    /// <summary>
    /// Set while the initial render or a load is in progress; it suppresses drag handling and is
    /// what lets OnAsyncDataLoaded accept data.
    /// </summary>
    bool rendering;
    /// <summary>
    /// Panel clip range captured at the end of InitialRender; _onDragStart measures the scroll
    /// offset from it.
    /// </summary>
    Vector4 resetClipRange;

	/// <summary>
	/// Called with the first index and the count to request; the answer is taken by
	/// OnAsyncDataLoaded. When it is null, no load starts and rendering stays false.
	/// </summary>
	public Action<int, int> AsyncRequestData;

    public DynamicList ()
    {
        indexItemmap = new Dictionary<int, GameObject>();
    }

    /// <summary>
    /// If disabled mid-load, undoes the dimmer and the panel pause, then destroys every item and
    /// empties the window so a later InitialRender starts from nothing.
    /// </summary>
    public void OnDisable()
    {
        if (rendering)
        {
            if (showDimmerWhileLoading)
            {
                UIDimmer.instance.Hide();
            }
            draggablePanel.paused = false;
            rendering = false;
        }

        foreach (KeyValuePair<int, GameObject> indexItem in indexItemmap)
        {
            DestroyImmediate(indexItem.Value);
        }

        indexItemmap.Clear();

        rangeData.Reset();
    }

    // Use this for initialization
    public virtual void Awake ()
    {
        // Later changes to rangeCount reach only the overflow arithmetic in OnAsyncDataLoaded, not
        // the RangedData built here.
        rangeData = new RangedData<T>(rangeCount);

        draggablePanel.onDragStart += OnDragStart;
    }

	public IEnumerator InitialRender (T[] data, int maxIndex)
    {
        this.maxIndex = maxIndex;

        rangeData.Append(data, 0, data.Length);

        if (showDimmerWhileLoading)
        {
            UIDimmer.instance.Show(true, true);
        }

        rendering = true;

        // Items are created one at a time, and each Render coroutine is awaited before the next
        // starts, so a slow item delays all the rest; objects stay inactive until laid out.
        for (int index = rangeData.Start, i = 0; i < rangeData.Length; ++index, ++i)
        {
            T nextData = rangeData[index];

            GameObject listItemObject = (GameObject)Instantiate(listItemPrefab);
            listItemObject.SetActive(false);

            BaseListItem<T> baseListItem = listItemObject.GetComponent<BaseListItem<T>>();
            baseListItem.SetDataSource(nextData);

            Coroutine renderHandler = baseListItem.Render(this);
            if (renderHandler != null)
            {
                yield return renderHandler;
            }

            indexItemmap.Add(index, listItemObject);
        }

        // Layout runs as a second pass after every item has rendered. With maxPerLine 3, index 7
        // gives row 2 and column 1; with 100x50 cells a vertical list centres it at (150, -125), a
        // horizontal one at (250, -75).
        foreach (KeyValuePair<int, GameObject> indexItem in indexItemmap)
        {
            int index = indexItem.Key;
            GameObject listItemObject = indexItem.Value;

            Transform listItemTransform = listItemObject.transform;

			int row = index / grid.maxPerLine;
			int column = index % grid.maxPerLine;
            // Assigning Transform.parent keeps the world transform, which can change localScale
            // under a scaled grid, so the saved scale is restored afterwards.
            Vector3 originalScale = listItemTransform.localScale;
            listItemTransform.parent = grid.transform;
            listItemTransform.localPosition = draggablePanel.IsHorizontally ? new Vector3(row * grid.cellWidth + grid.cellWidth / 2,
                                                                                              -column * grid.cellHeight - grid.cellHeight / 2,
                                                                                              listItemTransform.localPosition.z) :
                                                                                  new Vector3(column * grid.cellWidth + grid.cellWidth / 2,
                                                                                              -row * grid.cellHeight - grid.cellHeight / 2,
                                                                                              listItemTransform.localPosition.z);
            listItemTransform.localScale = originalScale;

            listItemObject.SetActive(true);
        }

		// Taken only after layout, so later drag offsets are measured from the settled starting
		// view.
		resetClipRange = draggablePanel.panel.clipRange;

        if (showDimmerWhileLoading)
        {
            UIDimmer.instance.Hide();
        }

        rendering = false;
    }

    /// <summary>
    /// Drags made while rendering is set are ignored, so no new request starts during a load.
    /// </summary>
    public void OnDragStart()
    {
        if (!rendering)
        {
            StartCoroutine(_onDragStart());
        }
    }

    IEnumerator _onDragStart()
    {
        bool loadAppend = false;

        if (draggablePanel.IsHorizontally)
        {
            // get horizontal offset
            float offset = draggablePanel.panel.clipRange.x - resetClipRange.x;

            GameObject startItemObject;
            int startIndex = rangeData.Start;
            // With no item at the window's start, no load is attempted.
            if (indexItemmap.TryGetValue(startIndex, out startItemObject))
            {
                // Left edge of the first item, its centre minus half a cell. If the view's left
                // edge is at least a third of a cell before it, earlier data is wanted; a smaller
                // gap ends the check without loading.
                float startLocalX = startItemObject.transform.localPosition.x - grid.cellWidth / 2;
                if (startLocalX > offset)
                {
                    if (startLocalX - offset >= grid.cellWidth / 3)
                    {
                        loadAppend = true;
                    }
                    else
                    {
                        yield break;
                    }
                }
                else
                {
                    // Right edge of the view. Loading is skipped when the view has run past the
                    // last item's right edge by less than half a cell; any other position falls
                    // through to AppendTask.
                    float offsetRight = offset + draggablePanel.panel.clipRange.z;
                    int endIndex = rangeData.Start + rangeData.Length - 1;
                    GameObject endItemObject;
                    if (indexItemmap.TryGetValue(endIndex, out endItemObject))
                    {
                        float endLocalX = endItemObject.transform.localPosition.x + grid.cellWidth / 2;
                        if (offsetRight > endLocalX && offsetRight - endLocalX < grid.cellWidth / 2)
                        {
                            yield break;
                        }
                    }
                    else
                    {
                        yield break;
                    }
                }
            }
            else
            {
                yield break;
            }
        }
        else
        {
            // get vertical offset
            float offset = draggablePanel.panel.clipRange.y - resetClipRange.y;

            GameObject startItemObject;
            int startIndex = rangeData.Start;
            if (indexItemmap.TryGetValue(startIndex, out startItemObject))
            {
                float startLocalY = startItemObject.transform.localPosition.y - grid.cellHeight / 2;
                if (offset > startLocalY)
                {
                    if (offset - startLocalY >= grid.cellHeight / 2)
                    {
                        loadAppend = true;
                    }
                    else
                    {
                        yield break;
                    }
                }
                else
                {
                    // Bottom of the view is the offset minus the clip height; it is compared with
                    // the last item's centre plus half a cell.
                    float offsetBottom = offset - draggablePanel.panel.clipRange.w;
                    int endIndex = rangeData.Start + rangeData.Length - 1;
                    GameObject endItemObject;
                    if (indexItemmap.TryGetValue(endIndex, out endItemObject))
                    {
                        float endLocalY = endItemObject.transform.localPosition.y + grid.cellHeight / 2;
                        if (endLocalY > offsetBottom && endLocalY - offsetBottom < grid.cellHeight / 2)
                        {
                            yield break;
                        }
                    }
                    else
                    {
                        yield break;
                    }
                }
            }
            else
            {
                yield break;
            }
        }

        // A set loadAppend leads to PrependTask, which fetches indices before the window;
        // otherwise AppendTask fetches those after it.
        if (loadAppend)
        {
            yield return StartCoroutine(PrependTask());
        }
        else
        {
            yield return StartCoroutine(AppendTask());
        }
    }

    IEnumerator PrependTask()
    {
        // Example: Start 5 and refreshingCount 10 clamp index to 0, so loadCount is 5; at Start 0,
        // loadCount is 0 and nothing is requested.
        int index = rangeData.Start - refreshingCount;
        if (index < 0)
        {
            index = 0;
        }

        int loadCount = rangeData.Start - index;
        if (loadCount != 0)
        {
            if (AsyncRequestData != null)
            {
                // Setting rendering blocks further drag loads until OnAsyncDataLoaded or the
                // timeout clears it.
                rendering = true;

                if (showDimmerWhileLoading)
                {
                    UIDimmer.instance.Show(false, true);
                }

                draggablePanel.paused = true;

                AsyncRequestData(index, loadCount);

                // Started by name because StopCoroutine with a string, as used in
                // OnAsyncDataLoaded, only stops coroutines started that way.
                StartCoroutine("HandleOutofTimeLoading");
            }
        }

        yield break;
    }

    IEnumerator AppendTask()
    {
        // First index past the window. Example: Start 20, Length 20, maxIndex 50 and
        // refreshingCount 10 give index 40 and loadCount 10; once Start + Length reaches maxIndex,
        // loadCount is not positive and nothing is requested.
        int index = rangeData.Start + rangeData.Length;
        int loadCount = maxIndex - index;
        if (loadCount > refreshingCount)
        {
            loadCount = refreshingCount;
        }

        if (loadCount > 0)
        {
            if (AsyncRequestData != null)
            {
                rendering = true;

                if (showDimmerWhileLoading)
                {
                    UIDimmer.instance.Show(false, true);
                }

                draggablePanel.paused = true;

                AsyncRequestData(index, loadCount);

                StartCoroutine("HandleOutofTimeLoading");
            }
        }

        yield break;
    }

    IEnumerator HandleOutofTimeLoading()
    {
        // If nothing has cleared rendering by then, the load is abandoned: the panel resumes, and
        // a late OnAsyncDataLoaded is ignored because rendering is false.
        yield return new WaitForSeconds(loadingOutTime);

        if (rendering)
        {
            rendering = false;

            if (showDimmerWhileLoading)
            {
                UIDimmer.instance.Hide();
            }

            draggablePanel.paused = false;
        }
    }

    /// <summary>
    /// Generates the data to render other page than first page
    /// </summary>
    /// <param name="from">from index.</param>
    /// <param name="count">amount of data need to generate.</param>
    /// <param name="data">data generated.</param>
    /// <param name="startIndex">the starting index of data want to be used.</param>
    public IEnumerator OnAsyncDataLoaded(int from, int count, T[] data, int startIndex = 0)
    {
        // Cancels the pending timeout first, whether or not the data is then used.
        StopCoroutine("HandleOutofTimeLoading");

        // Data is dropped after a timeout, after OnDisable, or whenever the component is disabled.
        if (rendering && enabled)
        {
            // A from index before Start marks a prepend; a from index equal to or after Start is
            // handled as an append.
            int prependCount = rangeData.Start - from;
            var rangeLength = rangeData.Length;
            // Items to destroy so the window stays within rangeCount. Example: rangeCount 30,
            // Length 30 and count 10 give 10; a zero or negative value removes nothing.
            var overflow = rangeLength + count - rangeCount;

            if (prependCount > 0)
            {
                Debug.Log("Prepend " + from + " --> " + count);

                // Prepending trims from the far end, walking down from the last index; it uses
                // Start and Length from before rangeData changes them.
                int removeIndex = rangeData.Start + rangeData.Length - 1;
                for (int i = 0; i < overflow; ++i)
                {
                    GameObject removingItemObject;
                    if (indexItemmap.TryGetValue(removeIndex, out removingItemObject))
                    {
                        indexItemmap.Remove(removeIndex);

                        DestroyImmediate(removingItemObject);
                    }

                    --removeIndex;
                }

                // Only prependCount elements are taken here, not count.
                rangeData.Prepend(data, startIndex, prependCount);

                // New items are built from the new Start forward and laid out as in InitialRender,
                // each shown as soon as it is placed.
                for (int index = rangeData.Start, i = 0; i < prependCount; ++index, ++i)
                {
                    T nextData = rangeData[index];

                    GameObject listItemObject = (GameObject)Instantiate(listItemPrefab);
                    listItemObject.SetActive(false);

                    BaseListItem<T> baseListItem = listItemObject.GetComponent<BaseListItem<T>>();
                    baseListItem.SetDataSource(nextData);

                    Coroutine renderHandler = baseListItem.Render(this);
                    if(renderHandler != null)
                    {
                        yield return renderHandler;
                    }

                    indexItemmap.Add(index, listItemObject);

					int row = index / grid.maxPerLine;
					int column = index % grid.maxPerLine;

                    Transform listItemTransform = listItemObject.transform;
                    Vector3 originalScale = listItemTransform.localScale;
                    listItemTransform.parent = grid.transform;
                    listItemTransform.localPosition = draggablePanel.IsHorizontally ? new Vector3(row * grid.cellWidth + grid.cellWidth / 2,
                                                                                                      -column * grid.cellHeight - grid.cellHeight / 2,
                                                                                                      listItemTransform.localPosition.z) :
                                                                                          new Vector3(column * grid.cellWidth + grid.cellWidth / 2,
                                                                                                      -row * grid.cellHeight - grid.cellHeight / 2,
                                                                                                      listItemTransform.localPosition.z);
                    listItemTransform.localScale = originalScale;
                    listItemObject.SetActive(true);
                }

                // Lets the panel resume once the new items are in place; the flag tells it which
                // end grew.
                draggablePanel.ResetPauseOnEdge(isPrepend: true);
            }
            else
            {
                // Appending trims from the start of the window upward.
                int removeIndex = rangeData.Start;
                for (int i = 0; i < overflow; ++i)
                {
                    GameObject removingItemObject;
                    if (indexItemmap.TryGetValue(removeIndex, out removingItemObject))
                    {
                        indexItemmap.Remove(removeIndex);

                        DestroyImmediate(removingItemObject);
                    }

                    ++removeIndex;
                }

                rangeData.Append(data, startIndex, count);

                // Walks backward from the last index, so the element nearest the end is rendered
                // first.
                for (int index = rangeData.Start + rangeData.Length - 1, i = 0; i < count; --index, ++i)
                {
                    T nextData = rangeData[index];

                    GameObject listItemObject = (GameObject)Instantiate(listItemPrefab);
                    listItemObject.SetActive(false);

                    BaseListItem<T> baseListItem = listItemObject.GetComponent<BaseListItem<T>>();
                    baseListItem.SetDataSource(nextData);

                    Coroutine renderHandler = baseListItem.Render(this);
                    if(renderHandler != null)
                    {
                        yield return renderHandler;
                    }

                    indexItemmap.Add(index, listItemObject);

					int row = index / grid.maxPerLine;
					int column = index % grid.maxPerLine;

                    Transform listItemTransform = listItemObject.transform;
                    Vector3 originalScale = listItemTransform.localScale;
                    listItemTransform.parent = grid.transform;
                    listItemTransform.localPosition = draggablePanel.IsHorizontally ? new Vector3(row * grid.cellWidth + grid.cellWidth / 2,
                                                                                                      -column * grid.cellHeight - grid.cellHeight / 2,
                                                                                                      listItemTransform.localPosition.z) :
                                                                                          new Vector3(column * grid.cellWidth + grid.cellWidth / 2,
                                                                                                      -row * grid.cellHeight - grid.cellHeight / 2,
                                                                                                      listItemTransform.localPosition.z);
                    listItemTransform.localScale = originalScale;
                    listItemObject.SetActive(true);
                }

                draggablePanel.ResetPauseOnEdge(false);
            }

            // Cleared only on the accepted path; a timed-out load has already cleared it.
            rendering = false;
        }
    }
}
