// Plain stand-in for the AppsFlyer SDK (install analytics), which can't be had here: calls are logged and nothing is sent.
using UnityEngine;

public static class AppsFlyer
{
    static string mDevKey = "", mAppId = "";
    static bool mDebug = true;

    public static void setAppsFlyerKey(string key) { mDevKey = key ?? ""; Log("setAppsFlyerKey"); }
    public static void setAppID(string appId) { mAppId = appId ?? ""; Log("setAppID " + mAppId); }
    public static void setIsDebug(bool isDebug) { mDebug = isDebug; }
    public static void trackAppLaunch() { Log("trackAppLaunch"); }
    // No real install id exists here.
    public static string getAppsFlyerId() { return ""; }

    static void Log(string what) { if (mDebug) Debug.Log("[AppsFlyer stand-in] " + what); }
}
