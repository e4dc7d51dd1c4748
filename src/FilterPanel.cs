/*
 * Slide-in panels that hold the shop filter controls, tracked in a static list of panels currently
 * shown. Show activates only the control whose filter matches. It then hides every other listed
 * panel, plays the tween forward and registers the panel. Hide plays the tween backward. When that
 * finishes, HideFinished deactivates the object and unregisters it.
 */
using System.Collections.Generic;
using UnityEngine;

public class FilterPanel : MonoBehaviour
{
    public FilterControl[] controls;
    public static readonly List<FilterPanel> panels = new List<FilterPanel>();
    private TweenTransform tweenTransform;

    public static FilterPanel Active
    {
        // Active is the earliest panel still registered, or null when none are.
        get { return panels.Count > 0 ? panels[0] : null; }
    }

    public static bool IsVisible
    {
        get { return Active != null && Active.gameObject.activeSelf; }
    }

    public void Awake()
    {
        tweenTransform = gameObject.GetComponent<TweenTransform>();
        // Panels start inactive and appear only through Show.
        NGUITools.SetActive(gameObject, false);
    }

    public void Show(Filter filter)
    {
        FilterControl active = null;
        for (int i = 0; i < controls.Length; i++)
        {
            bool isActive = filter == controls[i].filter;
            controls[i].gameObject.SetActive(isActive);
            if (isActive)
            {
                active = controls[i];
            }
        }

        // When no control matches, the panel is not shown, but every control has already been
        // deactivated by the loop above.
        if (active == null)
        {
            return;
        }

        for (int i = 0; i < panels.Count; i++)
        {
            if (panels[i] != this)
            {
                panels[i].Hide();
            }
        }

        NGUITools.SetActive(gameObject, true);
        // Drops a pending hide callback so that a hide still in progress cannot deactivate the
        // panel after it reopens.
        tweenTransform.onFinished -= HideFinished;
        tweenTransform.Play(true);
        // The check keeps each panel in the list at most once across repeated Show calls.
        if (panels.IndexOf(this) == -1)
        {
            panels.Add(this);
        }
    }

    public void Hide()
    {
        if (tweenTransform != null)
        {
            tweenTransform.Play(false);
            // Removing before adding keeps exactly one HideFinished handler, even when Hide is
            // called several times.
            tweenTransform.onFinished -= HideFinished;
            tweenTransform.onFinished += HideFinished;
        }
    }

    public static void HideAll(bool force)
    {
        for (int i = 0; i < panels.Count; i++)
        {
            FilterPanel panel = panels[i];
            panel.Hide();
            // A forced hide also deactivates every control at once instead of leaving them for the
            // next Show.
            if (force)
            {
                for (int j = 0; j < panel.controls.Length; j++)
                {
                    panel.controls[j].gameObject.SetActive(false);
                }
            }
        }
    }

    private void HideFinished(UITweener tweener)
    {
        NGUITools.SetActive(gameObject, false);
        tweenTransform.onFinished -= HideFinished;
        if (panels.IndexOf(this) != -1)
        {
            panels.Remove(this);
        }
    }
}
