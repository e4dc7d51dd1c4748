/*
 * Shows a reward dialog that splits one combined RewardMoney into one single-currency entry per
 * positive amount and hands them to an item manager for rendering. BaseRewardDialog supplies
 * curData and calls Draw. Closing the dialog refreshes the task panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region New Reward dialog style
public class RewardMoney
{
    public int gem;
    public int honor;
    public int gold;
    public int exp;
    public int point;
}

public class AccountRewardDialog : BaseRewardDialog<RewardMoney>
{
    public OnlinePrizeItemMgr prizeItemMgr;
    public UIGrid prizeGrid;
    private readonly List<RewardMoney> rewards;

    public AccountRewardDialog()
    {
        rewards = new List<RewardMoney>();
    }

    protected override IEnumerator PrepareResources()
    {
        yield break;
    }

    protected override void Draw()
    {
        #region show money
        var rm = curData;
        rewards.Clear();
        // A null curData leaves the list empty. Any amount of zero or less is skipped, so only
        // positive currencies appear, each as its own entry with every other field at zero.
        if (rm != null) {
            if (rm.gem > 0) {
                rewards.Add(new RewardMoney() { gem = rm.gem });
            }
            if (rm.honor > 0) {
                rewards.Add(new RewardMoney() { honor = rm.honor });
            }
            if (rm.gold > 0) {
                rewards.Add(new RewardMoney() { gold = rm.gold });
            }
            if (rm.exp > 0) {
                rewards.Add(new RewardMoney() { exp = rm.exp });
            }
            if (rm.point > 0) {
                rewards.Add(new RewardMoney() { point = rm.point });
            }
        }

        float xAxis = 0;
        if (rewards.Count > 1) {
            // Shifts the grid left by half its total extra width so the row is centred. For
            // example, three rewards with a cellWidth of 100 give (1 - 3) * 100 * 0.5 = -100. A
            // single reward, or none, stays at 0.
            xAxis = (1 - rewards.Count) * prizeGrid.cellWidth * 0.5f;
        }
        prizeItemMgr.transform.localPosition = new Vector3(xAxis, 0, 0);
        prizeItemMgr.SetDataSouce(rewards);
        // Position and data source are both set before rendering starts, so the coroutine lays out
        // the current list.
        StartCoroutine(prizeItemMgr.RenderTask());
        #endregion
    }

    public override void OnDisable()
    {
        base.OnDisable();

        TaskPanel.Refresh();
    }
}

#endregion
