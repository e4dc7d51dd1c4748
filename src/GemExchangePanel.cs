/*
 * Fills the gem recharge list and its card slot, loads every icon the items will show behind a
 * dimmer, then lets each item draw. Buying an item goes straight to RechargeManager.Recharge with
 * the item's index. Buying a card looks the card up in GameData and hands it to ActivityManager.
 * While enabled, the panel is the only handler for recharge info changes.
 */
using UnityEngine;
using System.Collections;

public class GemExchangePanel : ExchangePanel {

    public RechargeCard monthCard;
    public RechargeCard weekCard;

    private void onFirstRecharge(GameObject sender)
    {
        DialogMgr.Load("FirstRechargeInfo");
    }

    protected override IEnumerator Render(){
        int i = 0;
        for (; i < rechageItems.Length; i++){
            rechageItems[i].SetData(i, this);
            rechageItems[i].PreRender();
        }
        monthCard.PreRender(this);

        UIDimmer.instance.Show(true, true);
        rendering = true;
        AssetLoader loader = WindowMgr.current.loader;
        // Icons are loaded by 1-based number because each item asks for GetIcon(index + 1) when it
        // renders, so item 0 uses Icon_Gem_1.
        for (i = 1; i <= rechageItems.Length; i++)
        {
            yield return loader.Load(GetIcon(i));
        }
        yield return loader.Load(GetCardIcon(1));
        yield return loader.Load(GetCardIcon(2));
        rendering = false;
        UIDimmer.instance.Hide();
        for (i = 0; i < rechageItems.Length; i++)
        {
            rechageItems[i].Render();
        }
    }

    public override void DoRecharge(int index)
    {
        RechargeManager.Recharge(index);
    }

    public override void OnRecharge(int index)
    {
        DoRecharge(index);
    }

    public override int costTextId
    {
        get { return 152; }
    }

    public override int destTextId
    {
        get { return 151; }
    }

    public override string GetIcon(int index)
    {
        return string.Format("UI/Images/Icon/Recharge/Icon_Gem_{0}", index);
    }

    public string GetCardIcon(int index)
    {
        return string.Format("UI/Images/Icon/Recharge/Icon_Card_{0}", index);
    }

    public override RechargeInfo[] GetRechargeInfo()
    {
        return RechargeManager.rechargeGems;
    }

    public void OnEnable()
    {
        // This assigns rather than subscribes, so it replaces any other handler; OnDisable sets it
        // back to null.
        RechargeManager.rechargeInfoChanged = Refresh;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        RechargeManager.rechargeInfoChanged = null;
    }

    public void OnBuyCard(int cardId)
    {
        var card = GameData.instance.GetCard(cardId);
        ActivityManager.GoBuyCard(card);
    }
}
