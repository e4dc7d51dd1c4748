using UnityEngine;

/// <summary>
/// A toolbar of tabs: exactly one tab stays pressed, and releasing the tab already selected does
/// nothing.
/// </summary>
public class TabToolbar : IToolbar
{
    public override void OnPressed(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();
        if (btn.isPressed)
            return;

        bool changed = lastSelected != btn;
        SetPressedState(sender.name);
        if (changed)
            OnAction(sender);
    }
}
