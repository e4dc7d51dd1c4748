/*
 * Honor exchange variant of the panel: items render at once with no asset loading or dimmer, and a
 * chosen index goes to RechargeManager.ExchangeHonor.
 */
using UnityEngine;
using System.Collections;

public class HornorExchangePanel : ExchangePanel {

    public override void DoRecharge(int index)
    {
        RechargeManager.ExchangeHonor(index);
    }

    public override int costTextId
    {
        // This is the same text id the gem panel returns as its destTextId.
        get { return 151; }
    }

    public override int destTextId
    {
        get { return 454; }
    }

    public override string GetIcon(int index)
    {
        return string.Format("UI/Images/Icon/Recharge/Icon_Gold_{0}", index);
    }

    public override RechargeInfo[] GetRechargeInfo()
    {
        return RechargeManager.rechargeHonor;
    }

    protected override IEnumerator Render()
    {
        for (int i=0; i < rechageItems.Length; i++)
        {
            rechageItems[i].SetData(i, this);
            rechageItems[i].PreRender();
        }

        for (int i = 0; i < rechageItems.Length; i++)
        {
            rechageItems[i].Render();
        }
        yield break;
    }
        
}
