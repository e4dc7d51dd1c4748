using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A full screen of the main UI, shown one at a time by WindowMgr and found by its GameObject name.
/// Subclasses fill themselves in RenderTask, which runs each time the window is shown, after its
/// open animation.
/// </summary>
public class Window : MonoBehaviour
{
    /// <summary>
    /// A child window keeps the back stack, so GoBack returns to the window it was opened from; a
    /// top-level window clears it.
    /// </summary>
    public bool childWindow;

    /// <summary>
    /// Never pushed to the back stack, so GoBack skips it.
    /// </summary>
    public bool ignoreHistory;

    /// <summary>
    /// Hides the header, chat and bottom bar while shown.
    /// </summary>
    public bool fullScreen;

    /// <summary>
    /// True while the open animation plays; WindowMgr sets it and OnAnimationFinished clears it.
    /// </summary>
    [HideInInspector]
    public bool animating;

    /// <summary>
    /// Loads the assets this window shows; released whenever the window is hidden.
    /// </summary>
    [HideInInspector]
    public AssetLoader loader;

    /// <summary>
    /// Told once when the open animation ends, then forgotten.
    /// </summary>
    public event Action onAnimationFinishedDelegate;

    /// <summary>
    /// Told once when the running render ends, then forgotten.
    /// </summary>
    public event Action OnRenderFinished;

    UIPanel mPanel;
    bool mRendering;

    public bool IsRendering
    {
        get { return mRendering; }
        set
        {
            bool finished = mRendering && !value;
            mRendering = value;
            if (finished && OnRenderFinished != null)
            {
                Action handlers = OnRenderFinished;
                OnRenderFinished = null;
                handlers();
            }
        }
    }

    public virtual void Awake()
    {
        // Reuses an AssetLoader already on the object instead of adding a second one.
        loader = gameObject.GetComponent<AssetLoader>() ?? gameObject.AddComponent<AssetLoader>();
    }

    public virtual void OnDisable()
    {
        animating = false;
        mRendering = false;
        Release();
    }

    /// <summary>
    /// Releases the assets the window loaded.
    /// </summary>
    protected void Release()
    {
        if (loader != null)
            loader.Release();
    }

    public virtual void OnDestroy()
    {
        if (loader != null)
            loader.Release();
        loader = null;
    }

    /// <summary>
    /// Keeps the window's own panel, which the open animation fades.
    /// </summary>
    public void CachePannel()
    {
        mPanel = gameObject.GetComponent<UIPanel>();
    }

    /// <summary>
    /// Shown, no longer animating and its panel faded in: the window's widgets may be filled now.
    /// </summary>
    public bool IsPrepared()
    {
        return gameObject.activeInHierarchy && !animating && (mPanel == null || mPanel.alpha >= 1f);
    }

    public virtual IEnumerator Render()
    {
        IsRendering = true;
        yield return StartCoroutine(RenderTask());
        IsRendering = false;
    }

    protected virtual IEnumerator RenderTask()
    {
        yield break;
    }

    /// <summary>
    /// Called before another window replaces this one.
    /// </summary>
    public virtual void ResetWindowState()
    {
    }

    /// <summary>
    /// Called by WindowAnimator (or the Show clip) when the open animation ends; the window then
    /// renders.
    /// </summary>
    public void OnAnimationFinished()
    {
        animating = false;
        if (onAnimationFinishedDelegate != null)
        {
            Action handlers = onAnimationFinishedDelegate;
            onAnimationFinishedDelegate = null;
            handlers();
        }
        if (gameObject.activeInHierarchy)
            StartCoroutine(Render());
    }
}
