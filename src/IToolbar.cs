using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bar of image buttons, keyed by their GameObject names. A press marks the button pressed and
/// its release acts on it: by default the toolbar's method "on" + button name is called.
/// </summary>
public class IToolbar : MonoBehaviour
{
    public readonly Dictionary<string, UIImageButton> ToolbarButtons = new Dictionary<string, UIImageButton>();

    /// <summary>
    /// The button shown selected; tab-like toolbars keep it pressed.
    /// </summary>
    protected UIImageButton lastSelected;

    public virtual void Awake()
    {
        foreach (UIImageButton btn in GetComponentsInChildren<UIImageButton>(true))
        {
            ToolbarButtons[btn.name] = btn;
            UIEventListener.Get(btn.gameObject).onPress += OnButtonPress;
        }
    }

    void OnButtonPress(GameObject sender, bool pressed)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();
        if (!btn.isEnabled)
            return;
        btn.isPressed = pressed;
        OnPressed(sender);
    }

    /// <summary>
    /// Acts on the release of a button.
    /// </summary>
    public virtual void OnPressed(GameObject sender)
    {
        if (!sender.GetComponent<UIImageButton>().isPressed)
            OnAction(sender);
    }

    public virtual void OnAction(GameObject sender)
    {
        SendMessage("on" + sender.name);
    }

    public UIImageButton GetButton(string btnName)
    {
        UIImageButton btn;
        ToolbarButtons.TryGetValue(btnName, out btn);
        return btn;
    }

    /// <summary>
    /// Shows the button named btnName as the selected one, without acting on it.
    /// </summary>
    public void SetPressedState(string btnName)
    {
        foreach (UIImageButton btn in ToolbarButtons.Values)
            SetSelectedState(btn, btn.name == btnName);
        lastSelected = GetButton(btnName);
    }

    public static void SetSelectedState(UIImageButton btn, bool selected)
    {
        if (btn != null)
            btn.isPressed = selected;
    }
}
