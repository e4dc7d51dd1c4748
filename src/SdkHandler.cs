using UnityEngine;

/// <summary>
/// Takes the platform SDK's login into the game: once the SDK reports a login, the game-server
/// session starts. While logged in, it watches that the game server keeps talking and reconnects
/// a link that went silent.
/// </summary>
public class SdkHandler : MonoBehaviour
{
    /// <summary>
    /// Seconds without any message from a logged-in game server before its link counts as dead; the
    /// server's keep-alive comes well within it.
    /// </summary>
    public const float AliveTimeout = 45f;

    static SdkHandler instance;

    /// <summary>
    /// True while the platform's own updater runs; the start waits until the SDK clears it.
    /// </summary>
    public bool isUpdating;

    float resumedAt;

    /// <summary>
    /// Created on first use, on an object that survives scene loads.
    /// </summary>
    public static SdkHandler Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("SdkHandler");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<SdkHandler>();
            }
            return instance;
        }
    }

    /// <summary>
    /// The platform account is logged in: a new game session starts on the server chosen before.
    /// </summary>
    public void SdkLoginSuccess()
    {
        GsServer.Instance.Login();
    }

    /// <summary>
    /// Message handling resumes after a pause; the silence during the pause does not count.
    /// </summary>
    public void ResumeCheckAlive()
    {
        resumedAt = Time.realtimeSinceStartup;
    }

    void Update()
    {
        GsServer gs = GsServer.Instance;
        if (ThreadSyncher.Pause || gs.state != ConnectionServer.State.LoggedIn)
        {
            return;
        }
        if (Time.realtimeSinceStartup - Mathf.Max(gs.lastReceiveTime, resumedAt) > AliveTimeout)
        {
            gs.ForceReconnect();
        }
    }

    /// <summary>
    /// Stand-in for the native share of a screenshot, which this build has no plugin for: the share
    /// is only logged.
    /// </summary>
    public static void ShareImage(string text, string path)
    {
        Debug.Log("ShareImage: " + text + " (" + path + ")");
    }
}
