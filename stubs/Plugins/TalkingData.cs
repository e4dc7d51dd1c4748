// Plain stand-in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAItem), which can't be had here: events are logged and nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    public static bool logEvents = true;

    public static void OnEvent(string actionId, string value) { Log("OnEvent " + actionId + " = " + value); }
    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        string args = parameters == null ? "" : string.Join(", ", parameters.Select(kv => kv.Key + "=" + kv.Value).ToArray());
        Log("OnEvent " + actionId + " {" + args + "}");
    }

    internal static void Log(string what) { if (logEvents) Debug.Log("[TalkingData stand-in] " + what); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { TalkingDataGA.Log("OnPurchase " + item + " x" + itemNumber + " @" + priceInVirtualCurrency); }
}
