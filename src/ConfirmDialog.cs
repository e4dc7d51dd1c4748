/*
 * A dialog whose confirm subscribers run on onConfirm and are then dropped, while onCancel just
 * hides the dialog.
 */
using System;

public abstract class ConfirmDialog : Dialog
{
    event Action mOnConfirmed;

    public event Action onConfirmed
    {
        add
        {
            mOnConfirmed += value;
        }
        remove
        {
            mOnConfirmed -= value;
        }
    }

    public virtual void onConfirm()
    {
        if (mOnConfirmed != null)
        {
            mOnConfirmed();
        }
        // Cleared after firing, so each subscription runs at most once and callers must subscribe
        // again.
        mOnConfirmed = null;
    }

    public virtual void onCancel()
    {
        DialogMgr.Hide(this, false);
    }
}
