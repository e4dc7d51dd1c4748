/*
 * Offers the beginner fight: start dispatches the GreenMode event and sends result 1 to the
 * server, while skip sends 0 and closes the dialog. Both choices are also logged as analytics
 * events.
 */
using UnityEngine;

public class GreenFightDialog : Dialog
{
    public GameObject skipBtn;
    public GameObject start;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(skipBtn).onClick += onSkip;
        UIEventListener.Get(start).onClick += onStart;
    }

    void onStart(GameObject sender)
    {
        //TalkingDataGA
        TalkingDataGA.OnEvent("startGreenFight", new System.Collections.Generic.Dictionary<string, object>{{"val","1"}});

        EventManager.Dispatch((IndexedString)"GreenMode");
        GsServer.Instance.Send(new com.syvanex.user.CsFreshmanResult(1));
    }

    void onSkip(GameObject sender)
    {
        //TalkingDataGA
        TalkingDataGA.OnEvent("skipGreenFight", new System.Collections.Generic.Dictionary<string, object> { { "val", "1" } });

        // Skipping still starts the beginner wizard if the beginner flow is unfinished, and only
        // then is the dialog closed.
        if (!UserManager.isGreenHandFinished)
        {
            GreenHandWizzard.instance.Trigger();
        }
        DialogMgr.Hide(this);
        
        GsServer.Instance.Send(new com.syvanex.user.CsFreshmanResult(0));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        AudioTools.PlayAudio(9001);
    }
}
