using UnityEngine;

public static class BattleManager 
{
    static bool initialized = false;
    public static int QuitMode;

	static BattleManager()
    {
        // QuitMode starts at -2, is reset to -2 by the first Initialize, and becomes -1 when a
        // quit event carries no data.
        QuitMode = -2;
    }

    public static void Initialize()
    {
        // Later calls return early, so the quit listener is added only once.
        if (initialized)
        {
            return;
        }
        else
        {
            initialized = true;
        }
        QuitMode = -2;

        EventManager.AddListener(BattleEvent.Battle_Quit, onBattleQuit);
        EventManager.AddListener(OfflineEvents.RangeMode, onRangeMode);
        EventManager.AddListener(OfflineEvents.GreenMode, onGreenMode);
    }

    /// <summary>
    /// The beginner's fight is the fight of the robot level open to the role, with the tutorial's
    /// steps (AGreenGuider) before it.
    /// </summary>
    private static void onGreenMode(GameEvent e)
    {
        com.syvanex.data.AILevel level = RobotConfigs.Instance.GetAILevel(RobotLevelData.OpenID);
        OfflineData.Enlist(level);
        CurrentRoom.instance.mapid = level.mapId;
        AGreenGuider.Reset(false);
        Status.mode = OfflineEvents.GreenMode;
        ClientManager.LoadLevelAsync(false);
    }

    /// <summary>
    /// The shooting range is played offline on one of the range maps, drawn at random.
    /// </summary>
    private static void onRangeMode(GameEvent e)
    {
        CurrentRoom.instance.mapid = CsGameRuleMgr.instance.RandomRangeMap();
        Status.mode = OfflineEvents.RangeMode;
        ClientManager.LoadLevelAsync(false);
    }

    private static void onBattleQuit(GameEvent e)
    {
        // Non-null event data must be a boxed int, or the cast throws.
        QuitMode = e.data == null ? -1 : (int)e.data;
        Commons.GlobalLevel.SyncLevel = "MainUI";
        LevelLoader.Instance.LoadLevel("GameLoading", null);
    }
}
