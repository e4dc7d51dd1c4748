/*
 * Lists the daily tasks with their progress: finished tasks first, then by progress ratio, with
 * negative-progress tasks last. The static instance is set only while the panel is enabled, so
 * Refresh rebuilds only an active panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskPanel : MonoBehaviour
{
	public TaskEntryMgr entryMgr;

	private static TaskPanel instance;

	protected void Awake()
	{
		entryMgr.grid.cellWidth = 880;
		entryMgr.grid.cellHeight = 130;
	}

	protected void OnEnable()
	{
		instance = this;
		UpdateList();
	}

	protected void OnDisable()
	{
		instance = null;
	}

	protected void OnDestroy()
	{
		instance = null;
	}

	private void UpdateList()
	{
		int index = 0;
		List<TaskEntryData> dataSouce = new List<TaskEntryData>();

		foreach (var task in GameData.instance.DailyTasks)
		{
			++index;
			dataSouce.Add(new TaskEntryData { task = task, progress = ActivityManager.GetDailyTaskProgress(task.id), index = index });
		}
		dataSouce.Sort(Compare);
		entryMgr.SetDataSouce(dataSouce);
		StartCoroutine(entryMgr.RenderTask());
	}

	public static void Refresh()
	{
		if (instance != null)
			instance.UpdateList();
	}

	private static int Compare(TaskEntryData d1, TaskEntryData d2)
	{
		if (d1.progress >= d1.task.times && d2.progress >= d2.task.times)
			return d1.index - d2.index;
		if (d1.progress >= d1.task.times)
			return -1;
		if (d2.progress >= d2.task.times)
			return 1;
		if (d1.progress < 0 && d2.progress < 0)
			return d1.index - d2.index;
		if (d1.progress < 0)
			return 1;
		if (d2.progress < 0)
			return -1;
		// Compares the progress/times ratios by cross-multiplying. For 3/5 against 1/2, 3*2-1*5=1,
		// and negating it sorts the higher ratio first. Equal ratios keep their original order.
		int r = d1.progress * d2.task.times - d2.progress * d1.task.times;
		return r == 0 ? d1.index - d2.index : -r;
	}
}
