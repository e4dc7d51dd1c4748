using System;
using UnityEngine;

/// <summary>
/// A modal with up to three buttons that reports which one was pressed through a single callback.
/// Show fills in the texts and installs the callback. Every button routes to OnDone, which starts
/// the fade-out and then invokes the callback once.
/// </summary>
public class SelectBox : BaseModal
{
    public enum Style
    {
        Close,
        Choice1,
        Choice2
    }
    public GameObject close;
    public GameObject choice1;
    public GameObject choice2;
    
    public UILabel title;
    public UILabel content;
    public UILabel choiceLabel1;
    public UILabel choiceLabel2;

    /// <summary>
    /// The callback is cleared before it is invoked, so each Show call reports at most one click.
    /// </summary>
    public System.Action<Style> Done;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnDone;
        UIEventListener.Get(choice1).onClick += OnDone;
        UIEventListener.Get(choice2).onClick += OnDone;
    }

    public void Show(String text, String theme, String ch1, String ch2, System.Action<Style> done = null)
    {
        title.text = theme;
        content.text = text;
        choiceLabel1.text = ch1;
        choiceLabel2.text = ch2;
        Done = done;
    }

    private void OnDone(GameObject go)
    {
        ModalMgr.Hide(this);
        if (Done != null)
        {
            // The callback is copied and the field emptied before the call. If the callback calls
            // Show again, its new callback survives.
            System.Action<Style> done = Done;
            Done = null;
            // The clicked object is matched against the three buttons to pick the Style value. For
            // example, choice2 yields Style.Choice2.
            if (go == close)
            {
                done(Style.Close);
            }
            else if (go == choice1)
            {
                done(Style.Choice1);
            }
            else if (go == choice2)
            {
                done(Style.Choice2);
            }
        }
    }
}
