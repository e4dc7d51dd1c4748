/*
 * Runs the waiting dialog shown while a ranked match is being found. Match stores the mode type in
 * a static field and then loads the dialog. OnEnable resets the counter, starts the polling
 * coroutine and subscribes to RankManager events, and OnDisable reverses those steps. The
 * coroutine counts elapsed seconds, polls for queue statistics, and gives up after 200 seconds.
 * Replies arrive through onRankInfo, which fills the labels. A team change through
 * onSynRankTeamInfo closes the dialog.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.fight;

public class RankMatchDialog : Dialog
{
    public UILabel timeCount;
    private int currentTime;
    public UILabel fightCount;
    public UILabel readyCount;
    public UILabel averageTime;
    public UILabel score;
    public UILabel wins;
    public UILabel title;
    public UILabel note;
    static int type;

    public static void Match(int t)
    {
        // Static so the value set before loading is read by OnEnable and later sent in the ready
        // messages.
        type = t;
        DialogMgr.Load("RankMatch");
    }

    public override void OnEnable()
    {
        base.OnEnable();
        currentTime = 0;
        StartCoroutine(UpdateTime());
        RankManager.onRankInfo += onRankInfo;
        RankManager.onSynRankTeamInfo += onRankingChanged;

        averageTime.text = TextPool.Get(195, "--:--");
        readyCount.text = TextPool.Get(194, "-");
        fightCount.text = TextPool.Get(193, "-");
        // Type values other than 0 and 1 leave these four labels with their previous text.
        switch (type)
        {
            case 0:
                score.text = string.Empty;
                wins.text = string.Empty;
                title.text = TextPool.Get(569);
                note.text = TextPool.Get(571);
                break;
            case 1:
                score.text = TextPool.Get(565, FightManager.MatchPoint);
                wins.text = TextPool.Get(566, FightManager.Wins);
                title.text = TextPool.Get(570);
                note.text = TextPool.Get(572);
                break;
        }
    }

    void onRankingChanged()
    {
        DialogMgr.Hide(this);
    }

    IEnumerator UpdateTime()
    {
        while (enabled)
        {
            Request();
            yield return new WaitForSeconds(1);
            currentTime++;
            // TimeOut always returns true, so at 200 seconds the loop ends and the counter-reset
            // branch is never reached.
            if (currentTime == 200)
            {
                if (TimeOut())
                    break;
                else
                    currentTime = 0;
            }

            timeCount.text = CalendarUtil.timeToString(currentTime);
            // This extra request is sent on every fourth second, in addition to the one at the top
            // of each pass.
            if (currentTime % 4 == 0)
            {
                Request();
            }
        }
    }

    public void onCancel()
    {
        Cancel();
        // When players remain, the dialog stays open until onSynRankTeamInfo hides it.
        if (RankManager.rankplayers.Count < 1)
        {
            DialogMgr.Hide(this);
        }
    }

    void onRankInfo(ScRankInfo rankInfo)
    {
        averageTime.text = TextPool.Get(195, CalendarUtil.timeToString(rankInfo.waittime));
        readyCount.text = TextPool.Get(194, rankInfo.readynum);
        fightCount.text = TextPool.Get(193, rankInfo.fightnum);
    }

    void Request()
    {
        GsServer.Instance.Send(new CsRankInfo());
    }

    bool TimeOut()
    {
        GsServer.Instance.Send(new CsRankReady(1, type));
        Callboard.Show(196);
        return true;
    }

    void Cancel()
    {
        if (RankManager.isOwner())
        {
            GsServer.Instance.Send(new CsRankReady(1, type));
        }
        else
        {
            GsServer.Instance.Send(new CsRankQuit());
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        currentTime = 0;
        timeCount.text = string.Empty;
        // These removals pair with the subscriptions in OnEnable, so reopening the dialog does not
        // register the handlers twice.
        RankManager.onRankInfo -= onRankInfo;
        RankManager.onSynRankTeamInfo -= onRankingChanged;
    }
}
