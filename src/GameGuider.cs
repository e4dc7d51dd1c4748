/*
 * Static state for a scripted guide. GuideID holds the current step from a numbered sequence of
 * text and task ids, and each Guide* property is true only while the guide is unfinished and that
 * step is current. TaskComplete, TaskTimeOut and TaskReceive raise events that listeners use to
 * move the flow along. Completing a step at or past the last id marks the guide done and grants a
 * reward.
 */
using System;

public static class GameGuider {
	public const int TextWelcome	= 1 ;
	public const int TextIntroduce	= 2 ;
	public const int TextDiagram	= 3	;
	public const int TextHandheld	= 4	;
	
	public const int TextRotate		= 5	;
	public const int TaskRotate		= 6	;
	public const int TaskLookAt		= 7	;
	
	public const int TextEnemyAway	= 8	;
	public const int TextMove		= 9 ;
	public const int TaskMove		= 10;
	
	public const int TaskAimAt		= 11;
	public const int TaskBloodFirst	= 12;
	public const int TaskDartle		= 13;
	
	public const int TextAmmo		= 14;
	public const int TaskReload		= 15;
	public const int TaskViceKill	= 16;
	
	public const int TaskMainWeapon = 17;
	public const int TaskMainKill	= 18;
	public const int TextTeaching	= 19;
	
	public const int TaskCrouch		= 20;
	public const int TextCrouch		= 21;
	
	public const int TaskRise		= 22;
	public const int TaskJump		= 23;
	public const int TextJump		= 24;
	
	public const int TextCombKill	= 25;
	
	public const int TextMission	= 26;
	public const int TextRelive		= 27;
	public const int TaskMission	= 28;
	
	public const int TextSummary	= 29;
	
	public const int TextRemind		= 30;

	/// <summary>
	/// These are tuning values for individual steps (durations, repeat counts and kill targets),
	/// not step ids, even though they share the int type.
	/// </summary>
	public const int TimeRotate		= 5 ;
	public const int TimeMove		= 5	;
	public const int TimeDartle		= 3	;
	public const int JumpTimes		= 3 ;
	public const int LookCount		= 4 ;
	
	public const int TimeBloodFirst = 10;
	public const int TimeViceKill	= 60;
	public const int TimeMainKill	= 60;
	public const int TimeReborn	    = 5 ;
	public const int TimeInvincible	= 5 ;
	
	public const int ViceKills		= 4 ;
	public const int MainKills		= 4 ;
	public const int MissionKills	= 20;
	
	public const int GuideDuration	= 900;
	
	/// <summary>
	/// Zero means no step is active, and TaskComplete ignores completion while it is zero.
	/// </summary>
	public static int GuideID;
	/// <summary>
	/// Once Done clears this, every Guide* property stays false; Reset alone does not set it back
	/// to true.
	/// </summary>
	public static bool IsUndone = true;
	public static int looks;
	public static int jumps;	
	
	/// <summary>
	/// Static events keep their handlers until those handlers are removed, and each raiser checks
	/// for null, so raising with no subscribers does nothing.
	/// </summary>
	public static event Action TaskCompleted;
	public static event Action TaskTimeOuted;
	public static event Action TaskReceived;
	
    public static void Done() {
		// Cleared before Reset so that every Guide* property reads false as soon as the guide
		// ends.
		IsUndone = false;
		Reset();
	}
	
	public static void Reset() {
		GuideID = 0;
		looks	= 0;
		jumps	= 0;
	}

	public static bool GuideRotate  {
		get { return GuideTask(TaskRotate);  }
	}
	
	public static bool GuideLookAt  {
		get { return GuideTask(TaskLookAt);  }
	}
	
	public static bool GuideMove    {
		get { return GuideTask(TaskMove);    }
	}

	public static bool GuideAimAt   {
		get { return GuideTask(TaskAimAt);   }
	}
	
	public static bool GuideBloodFirst {
		get { return GuideTask(TaskBloodFirst); }
	}
	
	public static bool GuideDartle {
		get { return GuideTask(TaskDartle); }
	}
	
	public static bool GuideReload {
		get { return GuideTask(TaskReload); }
	}
	
	public static bool GuideViceKill {
		get { return GuideTask(TaskViceKill); }
	}
	
	public static bool GuideWeapon {
		get { return GuideTask(TaskMainWeapon); }
	}
	
	public static bool GuideMainKill {
		get { return GuideTask(TaskMainKill); }
	}
	
	public static bool GuideJump {
		get { return GuideTask(TaskJump); }
	}
	
	public static bool GuideRise {
		get { return GuideTask(TaskRise); }
	}
	
	public static bool GuideCrouch {
		get { return GuideTask(TaskCrouch); }
	}
	
	public static bool GuideMission {
		get { return GuideTask(TaskMission); }
	}
	
	private static bool GuideTask(int taskid) {
		return IsUndone && GuideID == taskid;
	}
	
	#region 任务节点事件
	
	public static void TaskComplete() {
		// Example: GuideID 30 calls Done, which zeroes GuideID, looks and jumps, and then grants
		// the reward. GuideID 12 raises TaskCompleted instead, and GuideID 0 does nothing.
		if(GuideID >= TextRemind) {
			Done();
			
			RobotLevelData.GuideReward();
		}
		else if(GuideID > 0 && TaskCompleted != null) {
			TaskCompleted();
		}
	}
	
	public static void TaskTimeOut() {
		if(TaskTimeOuted != null) {
			TaskTimeOuted();
		}
	}

	public static void TaskReceive() {
		if(TaskReceived != null) {
			TaskReceived();
		}
	}
	
	#endregion
}
