/*
 * Converts between DateTime values and integer second or millisecond offsets from one fixed base
 * instant, held in local time, and formats a duration in seconds as a clock string.
 */
using System;

using UnityEngine;

public static class CalendarUtil
{
	private static readonly DateTime baseDateTime = new DateTime(2013, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();

	public static DateTime timeToServer(int second)
	{
		return baseDateTime.AddSeconds(second);
	}

	public static DateTime timeToServerInMills(int mills)
	{
		return baseDateTime.AddMilliseconds(mills);
	}

	public static int diffTimeFromBase(DateTime time)
	{
		// The cast truncates fractional seconds toward zero.
		return (int)((time - baseDateTime).TotalSeconds); 
	}

    public static string timeToString(float time)
    {
        int hour = (int)Math.Floor(time / 3600);
        int min;
        if (hour > 0) 
        {
            min = (int)Math.Floor((time - hour * 60 * 60)) / 60;
        } else {
            min = (int)Math.Floor((time / 60)); }
        

        // Seconds keep any fraction: 3725.5 gives hour 1, min 2 and sec 5.5, printed as
        // 01:02:05.5.
        float sec = time % 60;

        if (hour > 0)
        {
            return string.Format((hour < 10 ? "0{0}" : "{0}") + ":" 
                + (min < 10 ? "0{1}" : "{1}") + ":" 
                + (sec < 10 ? "0{2}" : "{2}"), hour, min, sec);
        }
        else
        {
            return string.Format((min < 10 ? "0{0}" : "{0}") + ":" + (sec < 10 ? "0{1}" : "{1}"), min, sec);
        }
    }
}
