/*
 * Builds one DailyPrizeItem per daily reward entry each time it is enabled and destroys them all
 * on disable, so every enable starts from an empty table. While enabled, it listens for claim
 * results and re-renders the cell for the newly reached day.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyPrizeMgr : MonoBehaviour {

    public GameObject dailyPrizeItem;
    public UITable table;

    readonly List<DailyPrizeItem> prizeItems = new List<DailyPrizeItem>();

    public void OnEnable()
    {
        var rwds = GameData.instance.DailyRewards;
        foreach (var rwd in rwds)
        {
            var wp = NGUITools.AddChild(table.gameObject, dailyPrizeItem);
            var item = wp.GetComponent<DailyPrizeItem>();
            item.id = rwd.id;
            item.day = rwd.day;

            prizeItems.Add(item);

            StartCoroutine(item.RenderTask());
        }
        // Repositioning runs once, after every child has been added.
        table.Reposition();

        UserManager.dailyrewardGet += OnDailiRewardGet;
    }

    public void OnDisable()
    {
        for (int i = 0; i < prizeItems.Count; i++)
            Destroy(prizeItems[i].gameObject);
        prizeItems.Clear();

        UserManager.dailyrewardGet -= OnDailiRewardGet;
    }

    private void OnDailiRewardGet(com.syvanex.user.ScDailyRewardRet reward)
    {
        // force update
        if (reward.successed == 1)
        {
            foreach(var item in prizeItems)
            {
                // After a successful claim, only the first cell whose day equals the new accday is
                // re-rendered, with arrival set so it pops.
                if (item.day == UserManager.scDailyRewardInfo.accday)
                {
                    StartCoroutine(item.RenderTask(true));
                    break;
                }
            }
        }
    }
}
