/*
 * Generic base for components that hold one data item of type T and render it through a coroutine.
 * GetLoader picks the asset loader of the first active window, form or modal dialog, checked in
 * that order.
 */
using System.Collections;
using UnityEngine;

public abstract class DetailComponent<T> : IToolbar
{
    #region proterties
    T mData;
    [HideInInspector]
    public T data
    {
        get
        {
            return mData;
        }
        set
        {
            this.mData = value;
        }
    }
    #endregion	//proterties

    #region API functions
    public virtual void SetDataSource(T dataSource)
    {
        mData = dataSource;
    }
    #endregion	//API functions

    public abstract IEnumerator Render();

    public AssetLoader GetLoader()
    {
        if (WindowMgr.current != null && WindowMgr.current.gameObject.activeInHierarchy)
        {
            return WindowMgr.current.loader;
        }
        else if (FormMgr.Current != null && FormMgr.Current.gameObject.activeInHierarchy)
        {
            return FormMgr.Current.loader;
        }
        else if (ModalMgr.currentDialog != null && ModalMgr.currentDialog.gameObject.activeInHierarchy)
        {
            return ModalMgr.currentDialog.loader;
        }

        // With no active container, this object's own AssetLoader is used, and one is added if
        // needed.
        AssetLoader lod = this.gameObject.GetComponent<AssetLoader>();
        return lod ?? this.gameObject.AddComponent<AssetLoader>();
    }
}
