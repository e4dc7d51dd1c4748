using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the dialogs one panel at a time: the panel shown fades in and is then sent OnShowDialog
/// (dialogs fill themselves from it); the one closed fades out, is deactivated, and only then is
/// onAnimationHide told (DialogMgr shows the next queued dialog from it).
/// </summary>
public class UIWindow : MonoBehaviour
{
    /// <summary>
    /// Alpha per second of the fades: a panel takes a sixth of a second to fade.
    /// </summary>
    const float FadeSpeed = 6f;

    public delegate void AnimationHide(GameObject go);

    /// <summary>
    /// A closed panel finished fading out.
    /// </summary>
    public static event AnimationHide onAnimationHide;

    static UIWindow runner;
    static UIPanel active;
    static readonly List<UIPanel> fading = new List<UIPanel>();

    /// <summary>
    /// Shows a panel in place of the one shown; that one fades out.
    /// </summary>
    public static void Show(UIPanel panel)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("_UIWindow");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<UIWindow>();
        }
        if (active != null && active != panel)
            fading.Add(active);
        fading.Remove(panel);
        active = panel;
        panel.alpha = 0f;
        NGUITools.SetActive(panel.gameObject, true);
    }

    /// <summary>
    /// Closes the panel shown: at once when immediate, else after its fade.
    /// </summary>
    public static void Close(bool immediate)
    {
        if (active == null)
            return;
        UIPanel panel = active;
        active = null;
        if (immediate)
            Hidden(panel);
        else
            fading.Add(panel);
    }

    static void Hidden(UIPanel panel)
    {
        NGUITools.SetActive(panel.gameObject, false);
        panel.alpha = 1f;
        if (onAnimationHide != null) onAnimationHide(panel.gameObject);
    }

    void Update()
    {
        float step = Time.deltaTime * FadeSpeed;
        foreach (UIPanel panel in fading.ToArray())
        {
            if (panel == null)
            {
                fading.Remove(panel);
                continue;
            }
            panel.alpha = Mathf.Max(0f, panel.alpha - step);
            if (panel.alpha == 0f)
            {
                fading.Remove(panel);
                Hidden(panel);
            }
        }
        if (active != null && active.alpha < 1f)
        {
            active.alpha = Mathf.Min(1f, active.alpha + step);
            if (active.alpha == 1f)
                active.gameObject.SendMessage("OnShowDialog", SendMessageOptions.DontRequireReceiver);
        }
    }
}
