// Plain stand-in for the Google Play OBB Downloader plug-in (APK expansion files), which can't be had here: this is never Android, so there is nothing to fetch.
public static class GooglePlayDownloader
{
    public static bool RunningOnAndroid() { return false; }
    public static string GetExpansionFilePath() { return null; }
    public static string GetMainOBBPath(string expansionFilePath) { return null; }
    public static void FetchOBB() { }
}
