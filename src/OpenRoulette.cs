/*
 * Dialog whose confirm button starts the recharge flow and then hides it, while close only hides
 * it; unassigned buttons are left unwired.
 */
using UnityEngine;

public class OpenRoulette : Dialog {

    public GameObject confirm;
    public GameObject close;

    public override void Awake()
    {
        if (confirm != null)
        {
            UIEventListener.Get(confirm).onClick += onRecharge;
        }

        if (close != null)
        {
            UIEventListener.Get(close).onClick += onClose;
        }
    }

    public void onRecharge(GameObject sender)
    {
        RechargeManager.GoRecharge();
        DialogMgr.Hide(this);
    }

    public void onClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }
}
