using System;
using UnityEngine;

/// <summary>
/// Reminds the player of the time played: each full hour since the game started, TimeUp tells the
/// rolling board the reminder.
/// </summary>
public class AntiAddictionSystem : MonoBehaviour
{
    const float Hour = 3600f;

    /// <summary>
    /// Text of the reminder, with the hours played.
    /// </summary>
    const int TextPlayed = 5170;

    public static event Action<string> TimeUp;

    static AntiAddictionSystem instance;
    static int hoursTold;

    /// <summary>
    /// Starts counting, once.
    /// </summary>
    public static void CheckTimeOn()
    {
        if (instance != null)
            return;
        GameObject go = new GameObject("AntiAddictionSystem");
        DontDestroyOnLoad(go);
        instance = go.AddComponent<AntiAddictionSystem>();
    }

    void Update()
    {
        int hours = (int)(Time.realtimeSinceStartup / Hour);
        if (hours <= hoursTold)
            return;
        hoursTold = hours;
        if (TimeUp != null) TimeUp(TextPool.Get(TextPlayed, hours));
    }
}
