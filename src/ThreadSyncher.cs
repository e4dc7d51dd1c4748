/*
 * Runs actions queued from any thread on Unity's main thread: Enqueue appends under a lock, Update
 * pops at most three per frame unless paused, and DumpAll drains the whole queue at once. Update
 * also routes the Escape key to close the topmost dialog, modal, form or window, or hands it to
 * the Android delegate. On resuming after more than 300 seconds in the background while the room
 * server is connected, the queue is dropped and the game server is forced to reconnect.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ThreadSyncher : MonoBehaviour
{
    //被逻辑线程加入内容
    static readonly LinkedList<Action> queueTasks = new LinkedList<Action>();
    /// <summary>
    /// Mirrors whether the queue is non-empty, so loops can test it without taking the lock; it is
    /// written only inside the lock.
    /// </summary>
    static bool containsQueueTask = false;

    static bool pause = false;
    private float lastActiveTime = 0.0f;
    public void OnApplicationPause(bool status)
    {
        if (status)
        {
            lastActiveTime = Time.realtimeSinceStartup;
        }
        else if (lastActiveTime > 0 && Time.realtimeSinceStartup - lastActiveTime > 300 && RoomServer.Instance.IsConnected)
        {
            //Reconnect
            lock (queueTasks)
            {
                queueTasks.Clear();
                containsQueueTask = false;
            }
            GsServer.Instance.ForceReconnect();
        }
    }

    static public void DumpAll()
    {
        // Unlike Update there is no per-frame cap or pause check; draining goes on until the flag
        // clears, including actions that the tasks themselves enqueue.
        while (containsQueueTask)
        {
            Action task;
            lock (queueTasks)
            {
                task = queueTasks.First.Value;
                queueTasks.RemoveFirst();
                containsQueueTask = queueTasks.Count != 0;
            }

            // The action runs outside the lock, so it or other threads can enqueue more without
            // blocking.
            task();
        }
    }

    static public int queueTasksCount
    {
        get
        {
            return queueTasks.Count;
        }
    }

    static public void Clear()
    {
        lock (queueTasks)
        {
            queueTasks.Clear();
            containsQueueTask = false;
        }
    }

    void Update()
    {
        if (Pause)
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the first layer found, in this order: dialog, modal, form, then window
            // history; the listed connection-failure, disconnect and fight dialogs and modals are
            // left open.
            if (DialogMgr.currentDialog != null && !(DialogMgr.currentDialog is FailedConnectionDialog)
                                                && !(DialogMgr.currentDialog is DisconnectDialog)
                                                && !(DialogMgr.currentDialog is GreenFightDialog))
            {
                DialogMgr.currentDialog.onClose();
            }
            else if (ModalMgr.currentDialog != null && !(ModalMgr.currentDialog is FailedConnectionModal)
                                                && !(ModalMgr.currentDialog is DisconnectModal))
            {
                ModalMgr.Hide(ModalMgr.currentDialog);
            }
            else if (FormMgr.Current != null)
            {
                FormMgr.Hide(FormMgr.Current);
            }
            else if (MainUI.mainUI == null || !WindowMgr.GoBack())
            {
                // Reached when there is no main UI or when WindowMgr.GoBack returns false.
                var android = ThirdPartyDelegate.Instance as AndroidDelegate;
                if (android != null) android.OnBack();
            }
        }

        //每帧至多处理3条外部消息
        int count = 0;
        // The flag is checked again inside the lock because Clear or the resume handler may empty
        // the queue between the outer test and the lock.
        while (!pause && containsQueueTask && count++ < 3)
        {
            Action task;
            lock (queueTasks)
            {
                if (!containsQueueTask)
                {
                    break;
                }
                task = queueTasks.First.Value;
                queueTasks.RemoveFirst();
                containsQueueTask = queueTasks.Count != 0;
            }

            task();
        }
    }

    public static bool Pause
    {
        get { return pause; }

        set
        {
            // Setting the same value does nothing; only a change from paused to running calls
            // ResumeCheckAlive.
            if (pause == value)
                return;

            pause = value;

            if (!pause)
            {
                SdkHandler.Instance.ResumeCheckAlive();
            }
        }
    }

    //下次Update时执行task,线程安全
    static public void Enqueue(Action task)
    {
        lock (queueTasks)
        {
            queueTasks.AddLast(task);
            containsQueueTask = true;
        }
    }
}
