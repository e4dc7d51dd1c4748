/*
 * Tab toolbar that hands each tab click to the enclosing MyCardWindow by running its SwitchPanel
 * coroutine on this component.
 */
using UnityEngine;

public class CardToolbar: TabToolbar
{
    private MyCardWindow parentWindow;
    
    public override void Awake()
    {
        base.Awake();
        parentWindow = NGUITools.FindInParents<MyCardWindow>(gameObject);
    }

    public override void OnAction( GameObject sender )
    {
        StartCoroutine(parentWindow.SwitchPanel(sender));
    }
}
