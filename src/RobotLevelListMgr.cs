/*
 * List component specialised for robot level entries, with no behaviour of its own.
 */
using UnityEngine;
using com.syvanex.data;

public class RobotLevelListMgr : ListComponent<RobotLevelListData> { }
