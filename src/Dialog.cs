/*
 * Base dialog that routes button clicks to methods named after the sender and keeps the shared
 * UIDimmer shown while enabled.
 */
using UnityEngine;

public class Dialog : IToolbar
{
    public void onAction(GameObject sender)
    {
        // A sender named Confirm calls onConfirm through Invoke with zero delay.
        base.Invoke(string.Format("on{0}", sender.name), 0);
    }

    public virtual void onClose()
    {
        DialogMgr.Hide(this, false);
    }

    public virtual void OnEnable()
    {
        UIDimmer dimmer = UIDimmer.instance;
        if (dimmer != null)
        {
            dimmer.Show(false, true);
        }
    }

    public virtual void OnDisable()
    {
        UIDimmer dimmer = UIDimmer.instance;
        if (dimmer != null)
        {
            dimmer.Hide();
        }
    }
}
