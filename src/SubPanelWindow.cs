using System.Collections;
using UnityEngine;

/// <summary>
/// A window that shows one of its child panels at a time, chosen by the panel's GameObject name.
/// The shown panel gets "OnShow" once the window is prepared.
/// </summary>
public class SubPanelWindow : Window
{
    [HideInInspector]
    public GameObject currentPanel;

    /// <summary>
    /// Hides the current panel and shows the child named panelName; an unknown name changes
    /// nothing.
    /// </summary>
    public void ShowSubPanel(string panelName)
    {
        GameObject target = FindPanel(panelName);
        if (target == null)
            return;

        if (currentPanel != null && currentPanel != target)
            NGUITools.SetActive(currentPanel, false);
        NGUITools.SetActive(target, true);

        currentPanel = target;
        OnCurrentPanelChanged();

        // Before the window is prepared, RenderTask sends OnShow instead.
        if (IsPrepared())
            currentPanel.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void OnCurrentPanelChanged()
    {
    }

    protected override IEnumerator RenderTask()
    {
        if (currentPanel != null)
            currentPanel.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
        yield break;
    }

    GameObject FindPanel(string panelName)
    {
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            if (t != transform && t.name == panelName)
                return t.gameObject;
        }
        return null;
    }
}
