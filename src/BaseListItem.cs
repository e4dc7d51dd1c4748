/*
 * Base for one item of a list: it holds a data value of type T and a selected flag, and a subclass
 * supplies a RenderTask coroutine that draws the item from that value.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseListItem<T> : MonoBehaviour
{
    private T mData;
    private bool mSelected = false;

    public T data
    {
        get { return mData; }
        set { mData = value; }
    }

    public virtual bool selected
    {
        get
        {
            return mSelected;
        }
        set
        {
            // Setting the same value again does not call OnSelectedStateChanged.
            if (mSelected != value)
            {
                mSelected = value;
                OnSelectedStateChanged();
            }
        }
    }

    protected abstract IEnumerator RenderTask();

    public virtual void Awake()
    {

    }
    /// <summary>
    /// Render runs the task on the passed behaviour, so that behaviour owns the coroutine;
    /// ForceRender runs it on the item itself.
    /// </summary>
    public virtual Coroutine Render(MonoBehaviour coMgr)
    {
        return coMgr.StartCoroutine(RenderTask());
    }

    public virtual void ForceRender()
    {
        StartCoroutine(RenderTask());
    }

    public virtual void SetDataSource(T dataSource)
    {
        mData = dataSource;
    }
    public virtual void OnSelectedStateChanged()
    {

    }

}
