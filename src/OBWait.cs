using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a spectator waiting-queue message for a room, and tells the server to stop waiting
/// whenever the dialog is disabled.
/// </summary>
public class OBWait : BaseModal
{
    public UILabel content;
    public GameObject cancel;

	private int ObRoomid = -1;
    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(cancel).onClick += OnCancel;
    }
    public override void OnDisable()
    {
        // This runs on every disable, whether Cancel was pressed or something else hid the dialog.
        // The stored room id is then reset to -1.
        GsServer.Instance.Send(new com.syvanex.fight.CsCancelWaitWatch(ObRoomid));
        ObRoomid = -1;
        base.OnDisable();
    }
    public static void Queue(int roomid, int queue, int myqueue, int vipqueue)
    {
        // Loads the modal by its registered name, then stores the room and fills message 554 with
        // the three queue counts.
        OBWait modal = (OBWait)ModalMgr.Load("OBWait");
		modal.ObRoomid = roomid;
        modal.content.text = TextPool.Get(554, queue, myqueue, vipqueue);
    }

    private void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }
}
