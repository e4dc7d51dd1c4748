/*
 * Asks the player to confirm quitting, with different text for observers (541) and for others
 * (540). Confirm invokes GameUIFacade.onQuit but does not hide the dialog.
 */
using UnityEngine;

public class QuitWarning : Dialog {

    public UIButton confirm;
    public UIButton cancel;
    public UILabel content;

	public override void Awake()
	{
        UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
        UIEventListener.Get(cancel.gameObject).onClick += OnCancel;

        // content may be assigned directly; otherwise a child named Content is used if one exists.
        if(content == null)
        {
            Transform label = transform.FindChild("Content");
            if (label != null)
            {
                content = label.GetComponent<UILabel>();
            }
        }
	}

    public override void OnEnable()
    {
        base.OnEnable();
        confirm.isEnabled = true;
        if (content != null)
        {
            content.text = TextPool.Get(client.DataPool.IsObserver? 541:540);
        }
    }

    void OnConfirm(GameObject go)
    {
        // Confirm stays disabled to block repeat clicks until the next OnEnable turns it back on.
        confirm.isEnabled = false;
        if(GameUIFacade.onQuit != null)
        {
            GameUIFacade.onQuit();
        }
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
