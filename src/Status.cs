/// <summary>
/// Flags of the match in progress, as ClientManager applies the round and bomb events. Reset by
/// ClientManager when a battle scene is entered and left.
/// </summary>
public static class Status
{
    /// <summary>
    /// The match is played on a room server; false for the offline modes below.
    /// </summary>
    public static bool online;

    /// <summary>
    /// The offline mode: "RobotMode" (practice against robots), "RangeMode" (shooting range) or
    /// "GreenMode" (tutorial); empty online.
    /// </summary>
    public static string mode = string.Empty;

    /// <summary>
    /// Set between round start and round end.
    /// </summary>
    public static bool Rounding;

    /// <summary>
    /// The local user's room login was answered; position reports are sent only after it.
    /// </summary>
    public static bool Joined;

    /// <summary>
    /// The hero is dead and waits for the relive countdown.
    /// </summary>
    public static bool WaitingRelive;

    /// <summary>
    /// A kill bonus is flying to the score counter; TopPanel clears it when it lands.
    /// </summary>
    public static bool ScoreRolling;

    /// <summary>
    /// The fire button is shown.
    /// </summary>
    public static bool FireShow = true;

    public static bool BombPicked;
    public static bool BombPlanted;
    public static bool BombOperating;

    /// <summary>
    /// Role id of the bomb carrier, -1 when nobody carries it.
    /// </summary>
    public static int BombPicker = -1;

    /// <summary>
    /// Rounds won by side 1 (police) and side 2 (terrists).
    /// </summary>
    public static int PoliceWins;
    public static int TerristWins;

    private static int prepareEnd;
    private static int roundEnd;

    /// <summary>
    /// Robots compete (patrol, seek, switch targets) only while a round runs.
    /// </summary>
    public static bool HasCompete
    {
        get { return Rounding; }
    }

    /// <summary>
    /// Warriors act (shoot, throw, reload) while a round runs, or through the tutorial, which paces
    /// the steps itself.
    /// </summary>
    public static bool HasActive
    {
        get { return Rounding || AGreenGuider.IsUndone; }
    }

    /// <summary>
    /// The tutorial holds movement until its pursue step.
    /// </summary>
    public static bool HasMove
    {
        get { return AGreenGuider.IsDone || AGreenGuider.HasMove; }
    }

    /// <summary>
    /// The tutorial holds fire until its first kill step.
    /// </summary>
    public static bool HasFire
    {
        get { return AGreenGuider.IsDone || AGreenGuider.HasFire; }
    }

    /// <summary>
    /// Whole seconds left of the prepare countdown and of the round.
    /// </summary>
    public static int PrepareRemainTime
    {
        get { return UnityEngine.Mathf.Max(0, prepareEnd - (int)UnityEngine.Time.time); }
        set { prepareEnd = (int)UnityEngine.Time.time + value; }
    }

    public static int RoundRemainTime
    {
        get { return UnityEngine.Mathf.Max(0, roundEnd - (int)UnityEngine.Time.time); }
        set { roundEnd = (int)UnityEngine.Time.time + value; }
    }

    /// <summary>
    /// Back to the state before any match; online and mode are set by whoever starts the next one.
    /// </summary>
    public static void Reset()
    {
        Rounding = false;
        Joined = false;
        WaitingRelive = false;
        ScoreRolling = false;
        FireShow = true;
        BombPicked = false;
        BombPlanted = false;
        BombOperating = false;
        BombPicker = -1;
        PoliceWins = 0;
        TerristWins = 0;
        prepareEnd = 0;
        roundEnd = 0;
    }
}
