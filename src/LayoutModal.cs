/*
 * Shows the layout board; Reset deletes every saved layout, lays the board out again and closes
 * its current selection.
 */
using UnityEngine;

public class LayoutModal : BaseModal
{
    public LBoard board;
    public GameObject close;
    public GameObject reset;
    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnCloseClicked;
        UIEventListener.Get(reset).onClick += OnResetClicked;
    }

    private void OnCloseClicked(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    private void OnResetClicked(GameObject go)
    {
        LLayout.DeleteAll();
        board.Layout();
        board.CloseCurrent();
    }
}
