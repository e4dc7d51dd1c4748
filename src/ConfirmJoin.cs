/*
 * Asks for confirmation, then joins the room stored in roomid and hides itself.
 */
using UnityEngine;
public class ConfirmJoin : Dialog 
{
    /// <summary>
    /// The caller must set roomid before the dialog is confirmed.
    /// </summary>
    [HideInInspector] public int roomid;
    public GameObject confirm;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += onConfirm;
    }

    private void onConfirm(GameObject sender)
    {
        FightManager.JoinRoom(roomid,true);
        DialogMgr.Hide(this);
    }                               
}
