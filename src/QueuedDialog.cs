/*
 * Dialogs that render queued items one at a time. SetData appends to the back, curData reads the
 * front, and PopNext removes the front and reports whether more items remain.
 */
using System.Collections.Generic;

/**
 * 排队队的基类
 */
public abstract class QueuedDialog : Dialog
{
    /// <returns>true means has more items in the queue need to render</returns>
    public abstract bool PopNext();

    public abstract System.Collections.IEnumerator Render();
}

public abstract class QueuedDialogImp<T> : QueuedDialog
{
    protected readonly LinkedList<T> queuedData;
    protected QueuedDialogImp()
    {
        queuedData = new LinkedList<T>();
    }

    protected T curData
    {
        get
        {
            // Gives default(T) on an empty queue instead of throwing.
            return queuedData.Count > 0 ? queuedData.First.Value : default(T);
        }
    }

    public override bool PopNext()
    {
        // Needs at least one queued item; LinkedList.RemoveFirst throws InvalidOperationException
        // when the list is empty.
        queuedData.RemoveFirst();
        if (queuedData.Count == 0) return false;
        else return true;
    }

    public void SetData(T data)
    {
        queuedData.AddLast(data);
    }
}
