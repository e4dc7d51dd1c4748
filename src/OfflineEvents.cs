/*
 * String keys RobotMode, RangeMode and GreenMode, shared as constants.
 */
using UnityEngine;

public class OfflineEvents
{
    public const string RobotMode = "RobotMode";
    public const string RangeMode = "RangeMode";
    public const string GreenMode = "GreenMode";
}
