/*
 * Dialog with four level buttons and a close button. A level click passes 1 to 4 to SelectAction,
 * clears it and hides the dialog; close hides it without calling anything. OnDisable also drops
 * the callback, so a caller must set SelectAction again for each opening.
 */
using UnityEngine;
using System;

public class AddRobotDialog : Dialog
{
    public UIImageButton addLevel1;
    public UIImageButton addLevel2;
    public UIImageButton addLevel3;
    public UIImageButton addLevel4;

    public UIImageButton close;

    [HideInInspector]
    public Action<int> SelectAction;

    public override void Awake()
    {
        UIEventListener.Get(addLevel1.gameObject).onClick += OnAddLevel1;
        UIEventListener.Get(addLevel2.gameObject).onClick += OnAddLevel2;
        UIEventListener.Get(addLevel3.gameObject).onClick += OnAddLevel3;
        UIEventListener.Get(addLevel4.gameObject).onClick += OnAddLevel4;

        UIEventListener.Get(close.gameObject).onClick += OnClose;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        SelectAction = null;
    }

    void OnAddLevel1(GameObject sender)
    {
        Select(1);
    }

    void OnAddLevel2(GameObject sender)
    {
        Select(2);
    }
    void OnAddLevel3(GameObject sender)
    {
        Select(3);
    }
    void OnAddLevel4(GameObject sender)
    {
        Select(4);
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    /// <summary>
    /// The callback is cleared before hiding, so one click can never fire it twice.
    /// </summary>
    void Select(int level)
    {
        if (SelectAction != null)
            SelectAction(level);

        SelectAction = null;

        DialogMgr.Hide(this);
    }
}
