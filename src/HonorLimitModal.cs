/*
 * Each time it is enabled, warns about a limit using text 406 formatted with 300 and 3000. It
 * offers to open the week-card window or to just close.
 */
using UnityEngine;

public class HonorLimitModal : BaseModal
{
    public UILabel content;
    public GameObject confirm;
    public GameObject close;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        content.text = TextPool.Get(406, 300, 3000);
    }

    void OnConfirm(GameObject go)
    {
        ModalMgr.Hide(this);
        DialogMgr.ClearQueue();
        DialogMgr.Hide(DialogMgr.currentDialog, false);
        // Dialogs are emptied and hidden first, so the week-card window is shown with card id 1
        // selected and without them.
        WeekCardWindow window = (WeekCardWindow)WindowMgr.GetWindow("WeekCardWindow");
        window.selectCardId = 1;
        WindowMgr.Show(window, true);
    }

    void OnClose(GameObject go)
    {
        ModalMgr.Hide(this);
    }
}
