/*
 * Shows help text chosen by topic. Help stores the topic in a static property and loads the
 * dialog, and OnEnable fills the title and content for that topic. Disabling the dialog clears
 * both labels.
 */
using System;
using UnityEngine;

public class HelpDialog : Dialog
{
    public enum Type
    {
        Friendship,
        RankReward,
        Qualifying,
    }

    public static Type type { get; private set; }  

    public UILabel title;
    public UILabel content;
    public GameObject close;

    public static void Help(Type t)
    {
        type = t;
        DialogMgr.Load("HelpDialog");
    }

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Each topic maps to one concept id for the title and one text id for the body.
        switch(type)
        {
            case Type.Friendship:
                title.text = TextPool.GetConcept(87);
                content.text = TextPool.Get(20005);
            break;

            case Type.RankReward:
                title.text = TextPool.GetConcept(77);
                content.text = TextPool.Get(20006);
	    break;
		
			case Type.Qualifying:
				title.text = TextPool.GetConcept(78);
				content.text = TextPool.Get(20007);
		break;
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Cleared so the next topic never briefly shows old text.
        title.text = string.Empty;
        content.text = string.Empty;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
