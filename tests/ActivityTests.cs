using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using com.syvanex.login;
using com.syvanex.user;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The prize window's and the gacha's requests as ActivityManager and the screens send them, on
/// the real GsServer logged in to the game-server stand-in started in-process, which answers
/// from the client's own tables and its activities.txt.
/// </summary>
[Collection("Game")]
public class ActivityTests : IDisposable
{
    readonly StandInServer server;
    readonly string dir = Path.Combine(Path.GetTempPath(), "activity-tests-" + Guid.NewGuid().ToString("N"));

    public ActivityTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        DataMaker.Make(AssetLoader.resourceRoot);
        using (var file = File.OpenRead(Path.Combine(AssetLoader.resourceRoot, "Configs.bytes")))
            Config.initGameData((Dictionary<Type, object>)new BinaryFormatter().Deserialize(file));
        GameData.InitInstance();
        server = new StandInServer(new GameServer.Settings { HttpPort = 0, TcpPort = 0 }) { Log = _ => { } };
        server.Start();
        // the scenes of the login stand in blank: the main UI holds only the notice board
        Engine.RegisterScene("ChooseRole", () => { });
        Engine.RegisterScene("MainUI", () => Notices.Build(new GameObject("MainUI")));
        Engine.RegisterScene("Blank", () => { });
        new GameObject("ThirdPartyDelegate").AddComponent<DefaultDelegate>();
        var syncher = new GameObject("ThreadSyncher");
        syncher.AddComponent<ThreadSyncher>();
        UnityEngine.Object.DontDestroyOnLoad(syncher);
    }

    public void Dispose()
    {
        GsServer.Instance.Close();
        Application.LoadLevel("Blank");
        Engine.Tick();
        server.Stop();
        Engine.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        Directory.Delete(dir, true);
    }

    /// <summary>A new account logs in and creates its role, as the ChooseRole scene sends it.</summary>
    void LogIn(string name)
    {
        PlayerPrefs.SetString("UserName", name);
        PlayerPrefs.SetString("Password", "pw");
        GsServer.Instance.SetHost("127.0.0.1", (short)server.TcpPort);
        SdkHandler.Instance.SdkLoginSuccess();
        TickUntil(() => Application.loadedLevelName == "ChooseRole");
        GsServer.Instance.Send(new CsCreateRole(name, 1, 1, 3, 0));
        TickUntil(() => Application.loadedLevelName == "MainUI" && HUDMsgManager.Instance != null);
    }

    static bool Told(int text)
    {
        return HUDMsgManager.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == TextPool.Get(text));
    }

    [Fact]
    public void AGemPullLandsInTheDepotAndItsTaskRewardIsTakenOnce()
    {
        LogIn("ann");
        IList<int> prizes = null;
        Action<IList<int>> onPrize = p => prizes = p;
        ActivityManager.GachaPrize += onPrize;
        try
        {
            // the first day's login reward pays for the pull
            GsServer.Instance.Send(new CsGetDailyReward());
            TickUntil(() => UserManager.GetGem() == 20);
            ActivityManager.GemGacha(1, false);
            TickUntil(() => prizes != null);
            Assert.Equal(0, UserManager.GetGem());
            var prize = GameData.instance.GetGacha(Assert.Single(prizes));
            Assert.Contains(prize.type, new[] { 2, 3 });
            TickUntil(() => DepotManager.Contains(prize.itemId));

            // the pull finished the task "Lucky draw": its 200 gold are taken once
            var task = GameData.instance.GetDailyTask(1);
            TickUntil(() => ActivityManager.GetDailyTaskProgress(1) == task.times);
            int money = UserManager.GetMoney();
            ActivityManager.RequestDailyTaskReward(1);
            TickUntil(() => ActivityManager.GetDailyTaskProgress(1) < 0);
            TickUntil(() => UserManager.GetMoney() == money + task.goldReward);
            ActivityManager.RequestDailyTaskReward(1);
            TickUntil(() => Told(5125));
            Assert.Equal(money + task.goldReward, UserManager.GetMoney());
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
        }
    }

    [Fact]
    public void APullWithoutTheGemsIsRefusedWithTheClientsMessage()
    {
        LogIn("ben");
        IList<int> prizes = new List<int>();
        Action<IList<int>> onPrize = p => prizes = p;
        ActivityManager.GachaPrize += onPrize;
        try
        {
            ActivityManager.GemGacha(10, false);
            TickUntil(() => prizes == null);
            Assert.True(Told(5080 + com.syvanex.shop.ScGachaFailRes.ERR_NO_GEM));
            Assert.False(ActivityManager.GachaAgaining);
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
        }
    }
}
