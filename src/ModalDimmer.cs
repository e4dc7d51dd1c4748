/*
 * Reference-counted modal overlay singleton. Nested Show calls only raise showCount. The first
 * Show stores the window render state, activates the object, sets the waiting and background
 * visibility and raises dimmerShow(true). Hide undoes all of this once the count reaches zero, and
 * background clicks go to BackgroundClicked.
 */
using System;
using UnityEngine;

public class ModalDimmer : BaseDimmer
{
    public GameObject background;
    public GameObject waiting;
    public WindowRenderStorer storer;

    [HideInInspector]
    public int showCount;
    public Action BackgroundClicked;

    public static ModalDimmer instance
    {
        get;
        private set;
    }

    public void Awake()
    {
        instance = this;
        // Starts hidden; Awake only registers the instance and the click handler.
        NGUITools.SetActive(this.gameObject, false);
        UIEventListener.Get(background).onClick += this.OnBackgroundClicked;
    }

    void OnBackgroundClicked(GameObject go)
    {
        if (BackgroundClicked != null)
        {
            BackgroundClicked();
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
        // Only the first Show applies its arguments; later nested calls cannot change the waiting
        // or background visibility.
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
            // Clamped at zero so that an extra Hide does not force an extra Show before the
            // overlay can appear again.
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
