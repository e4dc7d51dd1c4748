/*
 * Shows the daily reward list behind a modal dimmer while the base list renders. It then scrolls
 * to the day to show and, if today's reward is still unclaimed, pulses that day's cell. dimmerShow
 * and refreshing block ScrollDay while a render is in progress. lightIndex lets only the newest
 * Lighting coroutine act, and tweening with focusDay drops repeat requests for the same day during
 * a pulse.
 */
using UnityEngine;
using System.Collections;

public class DailyPrizeGetItemMgr : ListComponent<DailyPrizeGetData>
{
    bool dimmerShow;
    int focusDay;
    bool tweening;
    int lightIndex;

    public override IEnumerator RenderTask()
    {
        dimmerShow = true;
        ModalDimmer.instance.Show(true);
        yield return StartCoroutine(base.RenderTask());
        ModalDimmer.instance.Hide();
        dimmerShow = false;

        var arrival = UserManager.scDailyRewardInfo.rewarded != 0;
        // If today is unclaimed, the target is the next day and it is pulsed (accday 4 gives day
        // 5). If today is claimed, the target stays on accday and nothing is pulsed.
        var day = UserManager.scDailyRewardInfo.accday + (arrival ? 0 : 1);
        ScrollDay(day, !arrival);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        focusDay = 0;
        tweening = false;

        if (dimmerShow) ModalDimmer.instance.Hide();
    }

    public void ScrollDay(int day, bool focus = true)
    {
        if (dimmerShow || refreshing) return;

        if (tweening && focusDay == day) return;

        focusDay = day;

        // The target sits two cells into the view: day 5 scrolls to index 3, while day 1 and day 2
        // both clamp to 0.
        ScrollTo(Mathf.Clamp(day - 2, 0, 27));

        // scroll delay
        if (focus) StartCoroutine(Lighting(day - 1));
    }

    IEnumerator Lighting(int index)
    {
        yield return 0;

        // Each call bumps the counter, so a later call makes earlier waiting coroutines skip their
        // pulse.
        var current = ++lightIndex;
        while (current == lightIndex && refreshing)
            yield return 0;

        if (current == lightIndex)
        {
            // Cells are matched to days by child order, so child 0 is day 1.
            var light = grid.transform.GetChild(index);
            if (light != null)
            {
                tweening = true;

                // enlarge
                TweenScale.Begin(light.gameObject, 0.15f, Vector3.one, Vector3.one * 1.1f);
                yield return new WaitForSeconds(0.15f);

                // enlarge down
                TweenScale.Begin(light.gameObject, 0.15f, Vector3.one);

                // resume
                tweening = false;
            }
        }
    }
}
