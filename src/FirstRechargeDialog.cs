/*
 * Shows a fixed pool text with two buttons: confirm starts the recharge flow and then hides the
 * dialog, while close only hides it.
 */
using UnityEngine;


public class FirstRechargeDialog : Dialog {

    public GameObject confirm;
    public GameObject close;
    public UILabel content;

    public override void Awake(){
        UIEventListener.Get(confirm).onClick += onConfirm;
        UIEventListener.Get(close).onClick += onClose;
        content.text = TextPool.Get(581);
    }

    public void onConfirm(GameObject sender){
        RechargeManager.GoRecharge();
        DialogMgr.Hide(this);
    }

    public void onClose(GameObject sender){
        DialogMgr.Hide(this);
    }
}
