using UnityEngine;

/// <summary>
/// The session with the room (fight) server a match is played on.
/// </summary>
public partial class RoomServer : ConnectionServer
{
    static RoomServer instance;

    /// <summary>
    /// Set when the match ended and the room link is closed on purpose, so its retry and lost events
    /// are not shown as a disconnect.
    /// </summary>
    public bool willClosed { get; set; }

    /// <summary>
    /// Created on first use, on an object that survives scene loads.
    /// </summary>
    public static RoomServer Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("RoomServer");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<RoomServer>();
            }
            return instance;
        }
    }
}
