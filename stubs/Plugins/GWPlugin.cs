// Plain stand-in for GWPlugin, the game's native device plug-in (sharing, market, browser, voice chat), which can't be had here: calls are logged and answer plain defaults.
using UnityEngine;

public static class GWPlugin
{
    public static bool logCalls = true;

    public static string MacAddress { get { return "00:00:00:00:00:00"; } }
    public static float dpi() { return Screen.dpi > 0f ? Screen.dpi : 160f; }

    public static void InitShare(bool inReview) { Log("InitShare " + inReview); }
    public static bool isShareEnabled() { return false; }
    public static void ShareContent(string content) { Log("ShareContent " + content); }
    public static void IgnoreBrokenPipe() { }
    public static void showMarket() { Log("showMarket"); }
    public static void openUrl(string url) { Log("openUrl " + url); }

    public static void startVoiceChat(string roomId, string userName, object serverId, object userId) { Log("startVoiceChat " + roomId); }
    public static void startRecordVoice() { Log("startRecordVoice"); }
    public static void stopRecordVoice() { Log("stopRecordVoice"); }

    static void Log(string what) { if (logCalls) Debug.Log("[GWPlugin stand-in] " + what); }
}
