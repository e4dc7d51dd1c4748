/*
 * Loads task config into a static dictionary keyed by task id the first time instance is accessed.
 * A later duplicate of an id replaces the earlier entry. Tasks are then looked up by id.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class CsTaskMgr
{
	/**
	 * 玩家天赋
	 */
    public const int TalentHP = 1; // 生命上限
    public const int TalentSpeed = 2; // 移动速度
    public const int TalentGrenade = 3; // 手雷伤害
    public const int TalentMelee = 4; // 近战威力

    private static CsTaskMgr mInstance ;
		
	
	/* 任务设置 */
    private static readonly Dictionary<int, Task> tasks = new Dictionary<int, Task>();
	
	public static CsTaskMgr instance {
		get
        {
			return mInstance ?? (mInstance = new CsTaskMgr());
		}
	}
	
	private CsTaskMgr()
    {
        TaskMgr taskData = Config.getCfgData<TaskMgr>();
        foreach(Task task in taskData.Task)
        {
            tasks[task.id] = task;
        }
	}

    public Task GetTask(int id)
    {
        // An empty table only logs a message. The lookup still runs and returns null.
        if (tasks.Count == 0)
        {
            Debug.Log("task count = 0 ?????");
        }

        Task t;
        bool ok = tasks.TryGetValue(id, out t);

        return !ok ? null : t;
    }
}
