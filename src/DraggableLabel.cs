using UnityEngine;

/// <summary>
/// A long text in a draggable panel; new content is shown from its start.
/// </summary>
public class DraggableLabel : MonoBehaviour
{
    public UILabel label;
    public UIDraggablePanel draggablePanel;

    public void SetContent(string content)
    {
        label.text = content;
        draggablePanel.ResetPosition();
    }
}
