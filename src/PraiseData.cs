using System;
using com.syvanex.friend;

/// <summary>
/// A cheer the role got, and when (in local time).
/// </summary>
public class PraiseData
{
    public readonly PraiseInfo praiseInfo;
    public readonly DateTime time;

    public PraiseData(PraiseInfo info)
    {
        praiseInfo = info;
        time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(info.time).ToLocalTime();
    }
}
