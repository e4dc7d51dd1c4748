/*
 * Dialog that shows the player's total gold and experience bonuses as percentages. It recalculates
 * on show and again on every gift or card obtained while enabled. It starts from the bonus of all
 * owned gifts and adds the month card's and week card's bonuses when that card has time left. The
 * close button hides the dialog through DialogMgr.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// VIP加成计算。
/// </summary>
public class MyVipDialog : Dialog
{
    public UILabel incomeExp;
    public UILabel incomeGold;
    public VipIncome[] vipIncomes;
    public UIImageButton close;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close.gameObject).onClick += OnClose;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Calculates once right away; the id argument is not read, so -1 serves only to match the
        // handler signature.
        OnIncomeObtain(-1);
        ActivityManager.GiftObtain += OnIncomeObtain;
        ActivityManager.CardObtain += OnIncomeObtain;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        ActivityManager.GiftObtain -= OnIncomeObtain;
        ActivityManager.CardObtain -= OnIncomeObtain;
    }

    void OnIncomeObtain(int id)
    {
        List<int> giftList = ActivityManager.mygifts;
        // Gets the list of owned gift ids and its count.
        VipAddition vipAddition = VipAddition.From(giftList, giftList.Count);

        //计算月卡奖励
        int leftMonthCardTime = ActivityManager.leftMonthCardTime();
        // Card bonuses add to the gift bonus: with both cards active, golds gains both cards'
        // addGold.
        if (leftMonthCardTime > 0)
        {
            Card Gift = GameData.instance.GetCard((int)CardKind.kMonth);
            vipAddition.exps += Gift.addExp;
            vipAddition.golds += Gift.addGold;
        }

        //计算周卡奖励
        int weeklyCardATime = ActivityManager.leftWeekCardATime();
        if (weeklyCardATime > 0)
        {
            Card Gift = GameData.instance.GetCard((int)CardKind.kWeek);
            vipAddition.exps += Gift.addExp;
            vipAddition.golds += Gift.addGold;
        }

        // Values are shown as percentage totals through Formatter.
        incomeGold.text = Formatter.ToPercentTotal(vipAddition.golds);
        incomeExp.text = Formatter.ToPercentTotal(vipAddition.exps);
    }
}
