/*
 * Confirmation dialog: confirm starts recharging through RechargeManager and closes the dialog,
 * while quit only closes it.
 */
using UnityEngine;

public class GoRecharge : Dialog
{
    public UILabel content;
    public UIButton confirm;
    public UIButton quit;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(confirm.gameObject).onClick += onConfirm;
        UIEventListener.Get(quit.gameObject).onClick += onQuit;
    }

    void onQuit(GameObject e)
    {
        DialogMgr.Hide(this);
    }

    void onConfirm(GameObject e)
    {
        RechargeManager.GoRecharge();
        DialogMgr.Hide(this);
    }

}
