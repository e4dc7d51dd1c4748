using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Device settings kept in PlayerPrefs (volumes, rotate sensitivity), the test login, the review
/// flag of the force-update reply, and the site the client takes its resources from.
/// </summary>
public static class GlobalConfigs
{
    public static bool isInReview;

    static float audio, music, rotateGamePad, rotateSpeedX, rotateSpeedY, rotateThreshold,
        rotateLowSpeed, rotateLowRatio, rotateHighSpeed, rotateHighRatio, rotateHighTime;

    static readonly string[] keys = {
        "Audio", "Music", "RotateGamePad", "RotateSpeedX", "RotateSpeedY", "RotateThreshold",
        "RotateLowSpeed", "RotateLowRatio", "RotateHighSpeed", "RotateHighRatio", "RotateHighTime"
    };

    static GlobalConfigs()
    {
        Init();
    }

    /// <summary>
    /// Reads the saved settings; a missing one takes its default.
    /// </summary>
    public static void Init()
    {
        audio = PlayerPrefs.GetFloat("Audio", 1f);
        music = PlayerPrefs.GetFloat("Music", 1f);
        rotateGamePad = PlayerPrefs.GetFloat("RotateGamePad", 180f);
        rotateSpeedX = PlayerPrefs.GetFloat("RotateSpeedX", 40f);
        rotateSpeedY = PlayerPrefs.GetFloat("RotateSpeedY", 30f);
        rotateThreshold = PlayerPrefs.GetFloat("RotateThreshold", 5f);
        rotateLowSpeed = PlayerPrefs.GetFloat("RotateLowSpeed", 0f);
        rotateLowRatio = PlayerPrefs.GetFloat("RotateLowRatio", 1f);
        rotateHighSpeed = PlayerPrefs.GetFloat("RotateHighSpeed", 0f);
        rotateHighRatio = PlayerPrefs.GetFloat("RotateHighRatio", 3f);
        rotateHighTime = PlayerPrefs.GetFloat("RotateHighTime", 0.5f);
    }

    /// <summary>
    /// Back to the defaults: the saved settings are dropped.
    /// </summary>
    public static void DeleteConfigs()
    {
        foreach (var key in keys)
            PlayerPrefs.DeleteKey(key);
        PlayerPrefs.Save();
        Init();
    }

    static void Save(string key, ref float field, float value)
    {
        field = value;
        PlayerPrefs.SetFloat(key, value);
    }

    public static float Audio { get { return audio; } set { Save("Audio", ref audio, value); } }
    public static float Music { get { return music; } set { Save("Music", ref music, value); } }
    public static float RotateGamePad { get { return rotateGamePad; } set { Save("RotateGamePad", ref rotateGamePad, value); } }
    public static float RotateSpeedX { get { return rotateSpeedX; } set { Save("RotateSpeedX", ref rotateSpeedX, value); } }
    public static float RotateSpeedY { get { return rotateSpeedY; } set { Save("RotateSpeedY", ref rotateSpeedY, value); } }
    public static float RotateThreshold { get { return rotateThreshold; } set { Save("RotateThreshold", ref rotateThreshold, value); } }
    public static float RotateLowSpeed { get { return rotateLowSpeed; } set { Save("RotateLowSpeed", ref rotateLowSpeed, value); } }
    public static float RotateLowRatio { get { return rotateLowRatio; } set { Save("RotateLowRatio", ref rotateLowRatio, value); } }
    public static float RotateHighSpeed { get { return rotateHighSpeed; } set { Save("RotateHighSpeed", ref rotateHighSpeed, value); } }
    public static float RotateHighRatio { get { return rotateHighRatio; } set { Save("RotateHighRatio", ref rotateHighRatio, value); } }
    public static float RotateHighTime { get { return rotateHighTime; } set { Save("RotateHighTime", ref rotateHighTime, value); } }

    /// <summary>
    /// The test build's account, as the Login scene saved it.
    /// </summary>
    public static string UserName { get { return PlayerPrefs.GetString("UserName"); } }
    public static string Password { get { return PlayerPrefs.GetString("Password"); } }

    /// <summary>
    /// Where force-update reply, server list and resource updates come from: the environment
    /// variable GAME_RESOURCE_SITE, else the ResourceSite line of settings.txt in the resource folder.
    /// A value without "://" is a folder relative to the resource folder. Null when neither is set.
    /// </summary>
    public static string ResourceSite
    {
        get
        {
            string site = Environment.GetEnvironmentVariable("GAME_RESOURCE_SITE");
            string settings = Path.Combine(AssetLoader.resourceRoot, "settings.txt");
            if (string.IsNullOrEmpty(site) && File.Exists(settings))
            {
                foreach (string line in File.ReadAllLines(settings))
                {
                    if (line.StartsWith("ResourceSite="))
                        site = line.Substring("ResourceSite=".Length).Trim();
                }
            }
            if (string.IsNullOrEmpty(site))
                return null;
            if (!site.Contains("://"))
                site = new Uri(Path.GetFullPath(Path.Combine(AssetLoader.resourceRoot, site))).AbsoluteUri;
            return site.TrimEnd('/');
        }
    }
}
