using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// What the tests against the game-server stand-in started in-process share: a data folder of
/// their own (GAME_DATA_DIR), the engine and its message pump cleared, the tables made, the
/// stand-in on free ports as the resource site, and the host's scenes with a blank one to leave
/// to. Dispose closes the players' links and the game's, leaves to the blank scene, stops the
/// stand-in and puts the statics and the folder away. Also the steps these tests take on screen.
/// </summary>
public abstract class StandInTests : IDisposable
{
    protected readonly StandInServer server;
    protected readonly string dir;
    private protected readonly List<Peer> peers = new List<Peer>();
    readonly bool scenes;

    /// <param name="settings">Changes the stand-in's settings.</param>
    /// <param name="scenes">Whether the host's scenes and the blank one are there (and left to at the end).</param>
    protected StandInTests(Action<GameServer.Settings> settings = null, bool scenes = true)
    {
        this.scenes = scenes;
        dir = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        ThreadSyncher.Pause = false; // a fight result left it held (ScFightResult) if the test ended before the MainUI came
        DataMaker.Make(AssetLoader.resourceRoot);
        var chosen = new GameServer.Settings { HttpPort = 0, TcpPort = 0, RoomPort = 0 };
        settings?.Invoke(chosen);
        server = new StandInServer(chosen) { Log = _ => { } };
        server.Start();
        Environment.SetEnvironmentVariable("GAME_RESOURCE_SITE", server.Url + "/bm");
        if (!scenes)
            return;
        Scenes.Register();
        Engine.RegisterScene("Blank", () => { });
    }

    public virtual void Dispose()
    {
        foreach (Peer peer in peers)
            peer.Dispose();
        GsServer.Instance.Close();
        if (scenes)
        {
            Application.LoadLevel("Blank");
            Engine.Tick();
        }
        server.Stop();
        Engine.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_RESOURCE_SITE", null);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        Directory.Delete(dir, true);
    }

    /// <summary>The shipped tables, as InitializeSystem loads them before the login.</summary>
    internal static void LoadTables()
    {
        DataMaker.Make(AssetLoader.resourceRoot);
        using (var file = File.OpenRead(Path.Combine(AssetLoader.resourceRoot, "Configs.bytes")))
            Config.initGameData((Dictionary<Type, object>)new BinaryFormatter().Deserialize(file));
        GameData.InitInstance();
    }

    /// <summary>Another player logged in on the stand-in (see Peer), his link closed at the end.</summary>
    private protected Peer Peer(string name, string role = null, bool ticks = true)
    {
        var peer = new Peer(server.TcpPort, name, role, ticks);
        peers.Add(peer);
        return peer;
    }

    /// <summary>
    /// What the launch and login scenes leave before the game logs in to the stand-in as this
    /// account: the test build's platform delegate, the message pump kept by every scene, the
    /// account saved and the stand-in as the game server.
    /// </summary>
    private protected void Launched(string account)
    {
        new GameObject("ThirdPartyDelegate").AddComponent<DefaultDelegate>();
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("ThreadSyncher").AddComponent<ThreadSyncher>().gameObject);
        PlayerPrefs.SetString("UserName", account);
        PlayerPrefs.SetString("Password", "pw");
        GsServer.Instance.SetHost("127.0.0.1", (short)server.TcpPort);
    }

    /// <summary>
    /// The game logged in through GsServer as this account, whose role (named as the account) is
    /// made first over a plain link; the role's id.
    /// </summary>
    private protected int LoggedIn(string account)
    {
        Peer(account).Dispose();
        Launched(account);
        GsServer.Instance.Login();
        TickUntil(() => UserManager.userInfo != null && UserManager.GetUserId() != 0 && UserManager.UserName == account);
        return UserManager.GetUserId();
    }

    /// <summary>From the launch scene to the Login scene: Enter on the server the list offers.</summary>
    internal static void EnterLoginScene()
    {
        Application.LoadLevel("Launch");
        LoginUI launch = null;
        TickUntil(() => (launch = Find<LoginUI>()) != null && launch.enterGameGo.activeInHierarchy);
        Click(launch.btnEnterGame);
        TickUntil(() => Application.loadedLevelName == "Login" && Find<LoginWindow>() != null);
    }

    internal static void TypeAndLogin(string name, string password)
    {
        LoginWindow form = Find<LoginWindow>();
        form.userName.text = name;
        form.password.text = password;
        Click(form.loginBtn);
    }

    /// <summary>
    /// From the launch scene into the main UI as this account, making its role on its first login;
    /// the dialogs the login queues are closed.
    /// </summary>
    internal static void LogIn(string name)
    {
        EnterLoginScene();
        TypeAndLogin(name, "pw");
        CharacterCreater creater = null;
        TickUntil(() => (creater = Find<CharacterCreater>()) != null || WindowMgr.current != null);
        if (creater != null)
        {
            creater.nameInput.SendMessage("OnInput", name);
            Click(creater.confirm.gameObject);
        }
        MainWindowShown();
    }

    /// <summary>
    /// Runs frames until the main window is shown and rendered, then puts away the dialog the
    /// login queued.
    /// </summary>
    internal static void MainWindowShown()
    {
        TickUntil(() => WindowMgr.current != null && WindowMgr.current.name == "MainWindow" && !WindowMgr.isAnimationPlaying && !WindowMgr.current.IsRendering);
        if (DialogMgr.currentDialog != null)
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
    }

    internal static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>Runs frames until a T that matches is there; that one.</summary>
    internal static T Shown<T>(Func<T, bool> match) where T : Component
    {
        T found = null;
        TickUntil(() => (found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(match)) != null);
        return found;
    }

    internal static void Click(GameObject go)
    {
        Assert.True(UICamera.Click(go));
    }

    /// <summary>Loads the window and runs frames until it is shown and rendered.</summary>
    internal static void Open(string window)
    {
        WindowMgr.LoadWindow(window);
        WindowShown(window);
    }

    /// <summary>Runs frames until the window is in front, shown and rendered.</summary>
    internal static void WindowShown(string window)
    {
        TickUntil(() => WindowMgr.current.name == window && !WindowMgr.isAnimationPlaying && !WindowMgr.current.IsRendering);
    }

    /// <summary>Runs frames until the dialog in front is a T; that dialog.</summary>
    internal static T DialogShown<T>(int timeoutMs = 20000) where T : Dialog
    {
        T dialog = null;
        TickUntil(() => (dialog = DialogMgr.currentDialog as T) != null, timeoutMs);
        return dialog;
    }

    /// <summary>Whether the notice board shows this text.</summary>
    internal static bool Noticed(string text)
    {
        return HUDMsgManager.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == text);
    }

    internal static bool Noticed(int text)
    {
        return Noticed(TextPool.Get(text));
    }

    /// <summary>Runs frames until the notice board shows this text.</summary>
    internal static void Notified(string text)
    {
        TickUntil(() => Noticed(text));
    }

    internal static void Notified(int text)
    {
        Notified(TextPool.Get(text));
    }
}
