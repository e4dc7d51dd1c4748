/*
 * Tracks the active Window among those found under this object, a back-stack of earlier windows,
 * and how each newly shown window is revealed. Show hides the previous window and pushes it onto
 * the history only when the new window is a child window; a top-level window clears the history.
 * It then plays a WindowAnimator or an Animation clip named Show, or starts the window's Render
 * coroutine. GoBack re-shows the last history entry without pushing anything. All state is static,
 * and the most recently awakened instance runs the coroutines.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WindowMgr : MonoBehaviour
{

    private static Window mActive;

    private static WindowMgr instance;

    /// <summary>
    /// Holds the windows that GoBack can reach, with the last node returned to first. A window is
    /// removed from it whenever it becomes active.
    /// </summary>
    public static readonly LinkedList<Window> mHistory = new LinkedList<Window>();

    public static Dictionary<string, Window> windows = new Dictionary<string, Window>();



    public static event Action onSceneReload;

    public static event Action<Window> onWindowChanged;


    private static readonly LinkedList<BoxCollider> lockedObjs = new LinkedList<BoxCollider>();



    public static void Release()
    {
        mHistory.Clear();
        windows.Clear();
    }



    public void OnEnable()
    {
        if (current != null)
            StartCoroutine(current.Render());
    }


    public static Window current
    {
        get { return mActive; }
        set { mActive = value; }
    }

    public virtual void Awake()
    {
        instance = this;

        StoreWindows(false);
    }



    public void Start()
    {
        if (current != null)
        {
            StartCoroutine(current.Render());
        }
    }



    public virtual void OnLevelWasLoaded(int level)
    {
        ThreadSyncher.Pause = false;

		if (null != onSceneReload) onSceneReload();
    }



    private void StoreWindows(bool render = true)
    {
        Window[] windowList = GetComponentsInChildren<Window>(true);
        if (windowList == null)
            return;


        foreach (Window win in windowList)
        {
            win.CachePannel();
            // Keyed by GameObject name, so a later window with the same name replaces the earlier
            // entry.
            windows[win.name] = win;

            // The first window found already active becomes current. Awake passes render as false,
            // so that window's Render starts later from Start or OnEnable.
            if (current == null && NGUITools.GetActive(win.gameObject))
            {
                current = win;
                if (render && enabled)
                    StartCoroutine(current.Render());
            }
        }

        OnStoreWindow();
    }

    protected virtual void OnStoreWindow() { }



    public static Window LoadWindow(string winName)
    {
        Window win;
        if (!windows.TryGetValue(winName, out win)) return null;


        Show(win, true, false);

        return win;
    }



    public static Window LoadWindowForce(string winName)
    {
        if (mActive != null)
        {
            mActive.ResetWindowState();
            mActive.gameObject.SetActive(false);
            mActive = null;
        }

        return LoadWindow(winName);
    }



    public static Window GetWindow(string winName)
    {
        Window win;
        if (!windows.TryGetValue(winName, out win))
            return null;

        return win;
    }



    public static void ShowCurrent()
    {
        if (mActive != null && instance != null && (!mActive.gameObject.activeInHierarchy))
        {
            mActive.gameObject.SetActive(true);
            if (instance.enabled)
                instance.StartCoroutine(mActive.Render());
        }
    }

    public static void HideCurrent()
    {
        if (mActive != null && instance != null && mActive.gameObject.activeInHierarchy)
        {
            mActive.gameObject.SetActive(false);
        }
    }

    public static void Show(Window target, bool pushHistory = true, bool force = false)
    {
        if (mActive != null)
        {
            // Showing the window that is already active does nothing, and no change event fires.
            if (mActive.gameObject == target.gameObject)
                return;

            if (null != onWindowChanged) onWindowChanged(target);

            mActive.ResetWindowState();
            mActive.gameObject.SetActive(false);
        }
        else if (null != onWindowChanged)
            onWindowChanged(target);

        // For example, showing child B from A records A, and GoBack from B shows A again. Showing
        // a non-child window wipes the history.
        if (target.childWindow)
        {
            if (mActive != null)
            {
                if (pushHistory && !mActive.ignoreHistory)
                    mHistory.AddLast(mActive);
            }

        }
        else
        {
            mHistory.Clear();
        }

        mActive = target;
        // Removing the target keeps a window from being both active and on the stack, so going
        // back to a window pops it.
        mHistory.Remove(target);

        mActive.gameObject.SetActive(true);

        // instance must have been set by Awake before any Show. force skips the animations and
        // renders at once.
        instance.Play(force);

        if (null != MainUI.mainUI)
            MainUI.mainUI.ShowTooBar(!mActive.fullScreen);
    }



    public static void Hide(Window target)
    {
        if (mActive == target)
            GoBack();
    }



    public static void Hide(string windowName)
    {
        Window window;
        if (windows.TryGetValue(windowName, out window))
            Hide(window);
    }



    public static void GoBack(GameObject go)
    {
        if (mHistory.Count == 0)
            return;

        Show(mHistory.Last.Value, false);
    }



    public static bool GoBack()
    {
        if (mHistory.Count == 0)
            return false;

        Show(mHistory.Last.Value, false);

        return true;
    }



    private void Play(bool force = false)
    {
        // Stopping earlier coroutines keeps the previous window's Render from running alongside
        // the new one.
        StopAllCoroutines();

        if (force)
        {
            if (enabled)
                StartCoroutine(mActive.Render());

            return;
        }

        WindowAnimator animator = mActive.gameObject.GetComponent<WindowAnimator>();

        if (animator == null)
        {
            Animation anim = mActive.gameObject.GetComponent<Animation>();
            if (anim == null)
            {
                if (enabled)
                    StartCoroutine(mActive.Render());
            }
            else
            {
                anim.Play("Show");
                mActive.animating = true;
            }
        }
        else
        {
            mActive.animating = true;
            animator.duration = 0.3f;
            animator.Play();
        }
    }



    public static bool isAnimationPlaying { get { return mActive.animating; } }



    public static string getPrevious()
    {
        if (mHistory.Count > 0)
            return mHistory.Last.Value.name;

        return null;
    }



    public virtual void OnDestroy()
    {
        instance = null;
        // The static state outlives this component, so it is cleared here to drop windows that
        // belonged to this object.
        mHistory.Clear();
        windows.Clear();
        lockedObjs.Clear();
    }
}
