using System.IO;
using UnityEngine;

/// <summary>
/// The "GameLoading" scene the game passes through between the lobby and a battle: it goes on to
/// the scene Commons.GlobalLevel.SyncLevel names, the main UI or a battle level. A level is a
/// scene of the build when the resources hold its data (BattleLevel), and is added to the build
/// before it loads.
/// </summary>
public static class GameLoadingScene
{
    public static void Build()
    {
        new GameObject("GameLoading").AddComponent<Loading>();
    }

    class Loading : MonoBehaviour
    {
        void Start()
        {
            string level = Commons.GlobalLevel.SyncLevel;
            if (File.Exists(BattleLevel.DataPath(level)))
                Engine.RegisterScene(level, () => BattleLevel.Build(level));
            LevelLoader.Instance.LoadLevel(level);
        }
    }
}
