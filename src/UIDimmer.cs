/*
 * Shared, reference-counted overlay that Dialog drives: each OnEnable calls Show and each
 * OnDisable calls Hide, so it stays up while any dialog is open. Only the first Show stores the
 * window render state, activates the object, applies the waiting and background flags and raises
 * dimmerShow(true). The last Hide clears the store, deactivates the object and raises
 * dimmerShow(false).
 */
using System;
using UnityEngine;

/**
 * 一个透层效果,当有弹出框时导致页面无法操作时进行显示.这样做的目的,个人觉得有以下目的:
 * 1.防止用户误操作
 * 2.防止主线程与GL线程共享资源时,使得资源正在被使用并且被加载.比如:当XML内存在imagesource属性
 *   并且资源又不在当前的缓冲中,那么在图片被加载以前就要保证mesh不会被销毁.
 */
public class UIDimmer : BaseDimmer
{
    /// <summary>
    /// Set in Awake; Dialog skips dimming while it is null.
    /// </summary>
    public static UIDimmer instance;

    public GameObject background;
    public GameObject waiting;
    public WindowRenderStorer storer;

    [HideInInspector]
    public int showCount;
    public Action backgroundClickedDelegate;

    public void Awake()
    {
        instance = this;
        NGUITools.SetActive(this.gameObject, false);
        // Background clicks go to backgroundClickedDelegate when one is set.
        UIEventListener.Get(background).onClick += this.onBackgroundClicked;
    }

    void onBackgroundClicked(GameObject go)
    {
        if (backgroundClickedDelegate != null)
        {
            backgroundClickedDelegate();
        }
    }

    public override bool isShowed
    {
        get
        {
            return showCount > 0;
        }
    }

    public void Show(bool showWaiting = false, bool showBackground = true)
    {
        showCount += 1;
        // With two dialogs open, showCount is 2; closing one keeps the overlay up, and closing
        // both hides it.
        if (showCount > 1)
        {
            return;
        }

        if (this.storer != null)
        {
            this.storer.Store();
        }

        if (this.gameObject != null)
        {
            this.gameObject.SetActive(true);
        }

        if (waiting != null)
        {
            waiting.SetActive(showWaiting);
        }

        if (background != null)
        {
            background.SetActive(showBackground);
        }

        if (dimmerShow != null)
        {
            dimmerShow(true);
        }
    }

    public void Hide()
    {
        showCount -= 1;
        if (showCount <= 0)
        {
            // Clamped so unbalanced Hide calls cannot leave the count negative.
            showCount = 0;
            if (this.storer != null)
            {
                this.storer.Clear();
            }

            NGUITools.SetActive(this.gameObject, false);
            if (dimmerShow != null)
            {
                dimmerShow(false);
            }
        }
    }
}
