using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using client;
using com.syvanex.user;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The robot fight entered from the lobby as the program plays it: the MainUI scene, the robot room
/// of the chosen level, and its start through the GameLoading scene into the level the host builds
/// from the map's data, where FightServer spawns the fighters from their prefabs.
/// </summary>
[Collection("Game")]
public partial class RobotBattleTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "robot-battle-tests-" + Guid.NewGuid().ToString("N"));

    public RobotBattleTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        DataMaker.Make(AssetLoader.resourceRoot);
        using (var file = File.OpenRead(Path.Combine(AssetLoader.resourceRoot, "Configs.bytes")))
            Config.initGameData((Dictionary<Type, object>)new BinaryFormatter().Deserialize(file));
        GameData.InitInstance();
        CsRoleMgr.InitInstance();
        Scenes.Register();
        Engine.RegisterScene("Blank", () => { });
        new GameObject("ThreadSyncher").AddComponent<ThreadSyncher>();
        UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("ThreadSyncher"));
        new ScUserInfo(7, new Property { name = "Alice", rank = 50 }).run();
        PlayerPrefs.SetInt("TriggerEquip7", 1);
        CurrentRoom.Reset();
        AGreenGuider.Reset(true);
    }

    public void Dispose()
    {
        Application.LoadLevel("Blank");
        Engine.Tick();
        Engine.Reset();
        Status.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    [Fact]
    public void RobotRoomStartSpawnsHeroAndRobotsOnTheirSides()
    {
        Application.LoadLevel("MainUI");
        TickUntil(() => WindowMgr.current != null && !WindowMgr.isAnimationPlaying);
        RobotLevelData.SelectLevel(1);
        WindowMgr.LoadWindow("BotRoomWindow");
        TickUntil(() => OfflineData.robots.Count == 3);
        Assert.True(UICamera.Click(GameObject.Find("MainUI/BotRoomWindow/start")));

        TickUntil(() => ClientManager.AllPlayers.Length == 4, 30000);
        Assert.Equal(OfflineEvents.RobotMode, Status.mode);
        Assert.False(Status.online);
        Warrior hero = ClientManager.GetUser();
        Assert.NotNull(hero);
        Assert.Equal(OfflineData.HeroID, hero.roleid);
        foreach (Warrior warrior in ClientManager.AllPlayers)
        {
            Transform[] points = warrior.side == 1 ? Level.Instance.PolicePoints : Level.Instance.TerristPoints;
            Assert.Contains(points, p => (p.position - warrior.transform.position).magnitude < 0.5f);
            Assert.Equal(warrior != hero, DataPool.IsRobot(warrior.roleid));
        }
    }
}
