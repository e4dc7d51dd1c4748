using UnityEngine;
using PriorityComparer = com.syvanex.task.CsTaskPriorityComparer;
using com.syvanex.data;
using Database=com.unity.mrgame.CacheDB;
/// <summary>
/// List component for task ids, with no members of its own.
/// </summary>
public class TaskListMgr : ListComponent<IntWraper> {
	
}
