using com.syvanex.shop;
using UnityEngine;

/// <summary>
/// A red packet as it was handed out, and the time left to grab it counted from its arrival.
/// </summary>
public class HongbaoData
{
    public readonly ScHongbaoBrd data;
    readonly float arrived;

    public HongbaoData(ScHongbaoBrd brd)
    {
        data = brd;
        arrived = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Seconds left to grab it; 0 once it ran out.
    /// </summary>
    public float Remain
    {
        get { return Mathf.Max(0f, data.remaintime - (Time.realtimeSinceStartup - arrived)); }
    }
}
