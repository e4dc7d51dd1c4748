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
    }

    private static void onBattleQuit(GameEvent e)
    {
        // Non-null event data must be a boxed int, or the cast throws.
        QuitMode = e.data == null ? -1 : (int)e.data;
        Commons.GlobalLevel.SyncLevel = "MainUI";
        LevelLoader.Instance.LoadLevel("GameLoading", null);
    }
}
