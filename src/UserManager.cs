/*
 * Keeps per-user daily counters in PlayerPrefs and clears them when the local calendar day
 * changes. Every property reads and writes through a key built from the server id, the user id and
 * a name, so accounts or servers sharing one device keep separate values. Response sets the
 * answered flag, compares the stored date with today and zeroes the daily counters on a new day,
 * then calls TimeLimit.TryNotice. Initialize clears the flag again. VersionInfo is a serializable
 * pair of string arrays.
 */
using System;
using UnityEngine;
using System.Text;
using openau;

/// <summary>
/// 线上差异版本定义
/// </summary>
[Serializable]
public class VersionInfo
{
    /// <summary>
    /// 线上md5值
    /// </summary>
    public string[] md5s;
    /// <summary>
    /// 线上当前版本号
    /// </summary>
    public string[] versions;
}

/// <summary>
/// 用户私有对象，每天重置某数据
/// </summary>
public class UserPrompts
{
    #region Method
    /// <summary>
    /// Clears the flag so it stays false until the next Response call.
    /// </summary>
    public static void Initialize()
    {
        ServerResponsed = false;
    }
    public static void Response(ServerIDResponse response)
    {
        ServerResponsed = true;
        string savedDate = TodayDate;
        // Local time in a fixed yyyy-MM-dd form, compared as plain text with the stored date; a
        // day change such as "2023-05-01" to "2023-05-02" triggers the reset, and so does a
        // missing stored date.
        string today = System.DateTime.Now.ToString("yyyy-MM-dd");
        // EnhanceCounts and EquipCounts are not reset here, so they keep growing across days.
        if (!today.Equals(savedDate))
        {
            TodayDate = today;
            TodayWins = 0;
            TodayLoses = 0;
            TodayEnhances = 0;
            TodayEquips = 0;
            TodayDiscounts = 0;
            TimeLimitNotices = 0;
            HongBaoNotices = 0;
        }
        // Runs after the reset, so on a new day any counter it reads is already zero.
        TimeLimit.TryNotice();
    }
    #endregion
    #region Properties
    /// <summary>
    /// Set to true only by Response and to false only by Initialize.
    /// </summary>
    public static bool ServerResponsed { get; private set; }
    public static string TodayDate
    {
        get
        {
            return PlayerPrefs.GetString(Identity("TodayDate"), string.Empty);
        }
        set
        {
            PlayerPrefs.SetString(Identity("TodayDate"), value);
        }
    }
    public static int TodayWins
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("TodayWins"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("TodayWins"), value);
        }
    }
    public static int TodayLoses
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("TodayLoses"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("TodayLoses"), value);
        }
    }
    public static int TodayEnhances
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("TodayEnhances"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("TodayEnhances"), value);
        }
    }
    /// <summary>
    /// Not cleared on a day change, unlike TodayEnhances.
    /// </summary>
    public static int EnhanceCounts
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("EnhanceCounts"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("EnhanceCounts"), value);
        }
    }
    public static int TodayEquips
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("TodayEquips"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("TodayEquips"), value);
        }
    }
    public static int EquipCounts
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("EquipCounts"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("EquipCounts"), value);
        }
    }
    public static int TodayDiscounts
    {
        get
        {
            return PlayerPrefs.GetInt(Identity("TodayDiscounts"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("TodayDiscounts"), value);
        }
    }
    public static int TimeLimitNotices
    {
        get
        {
            //这个是当天限时折扣的数量计数，是要重置的
            return PlayerPrefs.GetInt(Identity("TimeLimitNotices"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("TimeLimitNotices"), value);
        }
    }
    public static int HongBaoNotices
    {
        get
        {
            //这个是当天限时红包的数量计数，是要重置的
            return PlayerPrefs.GetInt(Identity("HongBaoNotices"), 0);
        }
        set
        {
            PlayerPrefs.SetInt(Identity("HongBaoNotices"), value);
        }
    }

    /// <summary>
    /// Needs GsServer.Instance and the user id before any property is touched; for example server
    /// id 3, user 1001 and key "TodayWins" give "3_1001_TodayWins".
    /// </summary>
    static string Identity(string key)
    {
        //这个大区内的唯一标示
        StringBuilder builder = new StringBuilder();
        builder.Append(GsServer.Instance.serverId).Append("_");
        builder.Append(UserManager.GetUserId()).Append("_").Append(key);
        return builder.ToString();
    }
    #endregion
}
