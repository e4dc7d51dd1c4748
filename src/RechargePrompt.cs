/*
 * Confirmation dialog: Show fills the prompt from text 168 with amounts and names, and confirm
 * runs the stored index through exchangePanel.DoRecharge.
 */
using UnityEngine;

public class RechargePrompt : Dialog {

    [HideInInspector]
    public ExchangePanel exchangePanel;
    public UILabel prompt;

    private int index;

    public override void OnDisable()
    {
        base.OnDisable();
        exchangePanel = null;
    }

    public void onCancel()
    {
        DialogMgr.Hide(this);
    }

    public void Show(int costTextId, int destTextId, int cost, int dest, int index)
    {
        prompt.text = TextPool.Get(168, cost, TextPool.Get(costTextId), dest, TextPool.Get(destTextId));
        this.index = index;
    }

    public void onconfirm()
    {
        // The caller has to set exchangePanel again after each enable, because OnDisable clears
        // it.
        exchangePanel.DoRecharge(index);
        DialogMgr.Hide(this);
    }

}
