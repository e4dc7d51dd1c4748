/*
 * List component over IntWraper items, with no members of its own.
 */
using UnityEngine;
using com.syvanex.data;
public class TaskListMgr : ListComponent<IntWraper> {
	
}
