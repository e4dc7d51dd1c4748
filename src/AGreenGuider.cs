/*
 * Holds the state of a step-by-step guide as statics: the current task id, whether that task has
 * been received, and the set of finished task ids. TaskReceive and TaskComplete move a task
 * through received and finished, play that guide's audio, and raise events. The Has and Guide
 * properties let other code unlock actions by task. Reset or Done clears everything, and IsDone
 * decides whether any guidance is active at all.
 */
using System;
using System.Collections.Generic;
using com.syvanex.data;

public static class AGreenGuider
{
    public const int TextWelcome = 1;
    public const int TextHandheld = 2;
    public const int TaskRotate = 3;
    public const int TaskPursue = 4;
    /// <summary>
    /// Its value is numerically above most tasks, so every "at least" check below excludes it
    /// explicitly.
    /// </summary>
    public const int TaskAimPursure = 14;
    public const int TaskFirstKill = 5;
    public const int TaskMassKill = 6;
    public const int TaskReload = 7;
    public const int TaskCrouch = 8;
    public const int TaskRise = 9;
    public const int TaskJump = 10;
    public const int TextReview = 11;
    public const int TextReview2 = 15;
    public const int TaskEnhance = 12;
    public const int TaskFinalKill = 13;

    public const int LookCount = 4;
    public const int FirstKills = 1;
    public const int MassKills = 3;
    public const int FinalKills = 6;

    public const int Duration = 900;

    /// <summary>
    /// Starts as true, so GuideTask returns false until Reset(false) starts a guide.
    /// </summary>
    public static bool IsDone = true;

    public static int CurrentID = 0;

    public static int looks = 0;


    /// <summary>
    /// Task ids that have already been completed. The bool values are always true, and only the
    /// keys are checked.
    /// </summary>
    private static readonly Dictionary<int, bool> steps = new Dictionary<int, bool>();

    private static bool received = false;

    private static event Action taskCompleted;
    public static event Action TaskCompleted
    {
        add { taskCompleted += value; }
        remove { taskCompleted -= value; }
    }

    private static event Action taskReceived;
    public static event Action TaskReceived
    {
        add { taskReceived += value; }
        remove { taskReceived -= value; }
    }

    public static void Done()
    {
        Reset(true);
    }

    public static void Reset(bool done = true)
    {
        CurrentID = 0;
        looks = 0;
        IsDone = done;
        steps.Clear();
        received = false;
    }

    public static bool IsUndone
    {
        get { return !IsDone; }
    }

    public static bool HasMove
    {
        // Needs a received task. With CurrentID 14 and received set, HasMove is true but HasFire
        // is false.
        get { return received && CurrentID >= TaskPursue; }
    }

    public static bool HasFire
    {
        get { return received && CurrentID >= TaskFirstKill && CurrentID != TaskAimPursure; }
    }

    public static bool HasKill
    {
        // Unlike HasFire, this does not require the task to be received.
        get { return CurrentID >= TaskFirstKill && CurrentID != TaskAimPursure; }
    }

    public static bool HasTakeIn
    {
        get { return CurrentID >= TaskMassKill && CurrentID != TaskAimPursure; }
    }

    public static bool GuideMass
    {
        get { return GuideTask(TaskMassKill); }
    }

    public static bool GuideEnhance
    {
        get { return GuideTask(TaskEnhance); }
    }

    public static bool GuideFinal
    {
        get { return GuideTask(TaskFinalKill); }
    }

    public static bool GuideAimPursue
    {
        get { return GuideTask(TaskAimPursure) && received; }
    }

    /// <summary>
    /// True only while the guide runs, the given task is current, and it has not been completed
    /// yet.
    /// </summary>
    public static bool GuideTask(int taskid)
    {
        return IsUndone && CurrentID == taskid && !steps.ContainsKey(taskid);
    }

    public static int NextGuideID(int guideid)
    {
        GameGuide guide = GuideConfigs.Instance.GetGuide(guideid);
        // Returns -1 when the configs have no entry for the id.
        return guide == null ? -1 : guide.next;
    }

    public static void TaskComplete()
    {
        // A repeated completion of the same task is not recorded again and does not replay its
        // audio. It still clears received and raises the event.
        if (!steps.ContainsKey(CurrentID))
        {
            steps.Add(CurrentID, true);
            GameGuide guide = GuideConfigs.Instance.GetGuide(CurrentID);
            if (guide != null)
                AudioTools.PlayAudio(guide.audio2);
        }
        received = false;

        if (taskCompleted != null)
            taskCompleted();
    }

    public static void TaskReceive()
    {
        GameGuide guide = GuideConfigs.Instance.GetGuide(CurrentID);
        if (guide != null)
            AudioTools.PlayAudio(guide.audio1);
        received = true;

        if (taskReceived != null)
            taskReceived();
    }
}
