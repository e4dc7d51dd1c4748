/*
 * Shows a bio-mode notice on a label, either held for three seconds or as a countdown that changes
 * each second, and is fed by the BattleEvent.NoticeBio delegate while enabled. Every started
 * countdown takes a new elapseIndex, so a newer message or a clear stops the older one at its next
 * tick.
 */
using client;
using UnityEngine;
using System.Collections;

public  class BioNotice : MonoBehaviour
{
    public UILabel content;

    private int elapseIndex;

    public void OnEnable()
    {
        content.text = string.Empty;
        BattleEvent.NoticeBio = OnMessage;

        if (DataPool.IsBiochemMode)
        {
            // When enabled mid-round, the remaining time minus roundTime is computed. If that is
            // between 1 and infectTime, the countdown resumes with that many seconds.
            int timeRemian = Status.RoundRemainTime - DataPool.CurrentGameRule.roundTime;
            if (timeRemian > 0 && timeRemian <= DataPool.CurrentGameRule.infectTime)
            {
                OnMessage(584, timeRemian);
            }
        }
    }

    public void OnDisable()
    {
        BattleEvent.NoticeBio = null;
    }

    private void OnMessage(int textid, int duration)
    {
        // A negative text id or a duration over 100 clears the notice and cancels any running
        // countdown by advancing the index.
        if (textid < 0 || duration > 100)
        {
            elapseIndex++;
            content.text = string.Empty;
        }
        else
        {
            StartCoroutine(ElaspeTask(textid, duration));
        }
    }

    private IEnumerator ElaspeTask(int textid, int duration)
    {
        int matchIndex = ++elapseIndex;
        // A duration of zero or below shows the text unchanged for 3 seconds. A positive duration
        // formats the count into the text each second, e.g. 3, 2, 1, and then clears it.
        if (duration <= 0)
        {
            duration = 3;
            content.text = TextPool.Get(textid);
            while (matchIndex == elapseIndex && duration > 0)
            {
                yield return new WaitForSeconds(1.0f);

                duration--;
            }
        }
        else
        {
            while (matchIndex == elapseIndex && duration > 0)
            {
                content.text = TextPool.Get(textid, duration);
                yield return new WaitForSeconds(1.0f);

                duration--;
            }
        }
        // Clears the label only if no newer message has taken over.
        if (matchIndex == elapseIndex)
        {
            content.text = string.Empty;
        }
    }
}
