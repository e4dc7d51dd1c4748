/*
 * Dialog whose confirm and close buttons both just hide it; a button left unassigned is not wired.
 */
using UnityEngine;


public class NoticeDialog : Dialog {

    public GameObject confirm;
    public GameObject close;

    public override void Awake()
    {
        if (confirm != null)
        {
            UIEventListener.Get(confirm).onClick += onClose;
        }

        if (close != null)
        {
            UIEventListener.Get(close).onClick += onClose;
        }
    }

    public void onClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }
}
