using System;
using System.Collections.Generic;
using System.IO;
using com.syvanex.equip;
using com.syvanex.item;
using com.syvanex.user;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The main UI as the program shows it after login: the MainUI scene built by the host, a role
/// synced through the real protocol messages, and the real WindowMgr, DialogMgr, ModalMgr,
/// NavigationMgr and HeaderMgr driven by clicks.
/// </summary>
[Collection("Game")]
public partial class LobbyTests : IDisposable
{
    const int RoleId = 7;
    readonly string dir = Path.Combine(Path.GetTempPath(), "lobby-tests-" + Guid.NewGuid().ToString("N"));

    public LobbyTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        ThreadSyncher.Pause = false; // a fight result left it held (ScFightResult) if the test ended before the MainUI came
        StandInTests.LoadTables();
        Scenes.Register();
        Engine.RegisterScene("Blank", () => { });
        // the platform delegate the launch scene leaves (the announcements read its platform)
        new GameObject("ThirdPartyDelegate").AddComponent<DefaultDelegate>();

        // the role as the login leaves it: rank high enough for every screen, one empty loadout, and
        // already shown the equipping help, which would otherwise pop up a modal while the tests run
        var property = new Property { name = "Alice", rank = 50 };
        new ScUserInfo(RoleId, property).run();
        new ScAcountSync(20, 1000, 5).run();
        new ScEquipGroup(new EquipGroup { equips = new List<Equip> { new Equip() } }).run();
        PlayerPrefs.SetInt("TriggerEquip" + RoleId, 1);
    }

    public void Dispose()
    {
        Application.LoadLevel("Blank");
        Engine.Tick();
        Engine.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Loads the main UI and waits until MainWindow is shown with no dialog over it.
    /// </summary>
    static void EnterMainUI()
    {
        Application.LoadLevel("MainUI");
        StandInTests.MainWindowShown();
        Ticks(2);
    }

    static void Open(string window)
    {
        Assert.NotNull(WindowMgr.LoadWindow(window));
        TickUntil(() => !WindowMgr.isAnimationPlaying);
        Assert.Equal(window, WindowMgr.current.name);
    }

    /// <summary>
    /// The object at that path under an active root; as in Unity, GameObject.Find sees only
    /// active objects, while Transform.Find also reaches inactive children (hidden windows).
    /// </summary>
    static GameObject Find(string path)
    {
        int slash = path.IndexOf('/');
        GameObject root = GameObject.Find(slash < 0 ? path : path.Substring(0, slash));
        Assert.NotNull(root);
        Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
        Assert.NotNull(t);
        return t.gameObject;
    }

    [Fact]
    public void TwoWindowsOpenAndGoBackReturnsThroughThemToMainWindow()
    {
        EnterMainUI();
        Open("TalentWindow");
        Open("RankingWindow");
        Assert.False(Find("MainUI/TalentWindow").activeSelf);

        Assert.True(WindowMgr.GoBack());
        TickUntil(() => !WindowMgr.isAnimationPlaying);
        Assert.Equal("TalentWindow", WindowMgr.current.name);
        Assert.True(Find("MainUI/TalentWindow").activeSelf);
        Assert.False(Find("MainUI/RankingWindow").activeSelf);

        Assert.True(WindowMgr.GoBack());
        TickUntil(() => !WindowMgr.isAnimationPlaying);
        Assert.Equal("MainWindow", WindowMgr.current.name);

        // the top-level window has nothing to go back to; an unknown name opens nothing
        Assert.False(WindowMgr.GoBack());
        Assert.Null(WindowMgr.LoadWindow("NoSuchWindow"));
        Assert.Equal("MainWindow", WindowMgr.current.name);
    }

    /// <summary>
    /// Keeps what this thread writes to the console (Debug's "[Exception] ..." lines among it);
    /// other threads' output goes on to the console.
    /// </summary>
    sealed class ThreadLog : StringWriter
    {
        public readonly TextWriter console = Console.Out;
        readonly int thread = System.Threading.Thread.CurrentThread.ManagedThreadId;

        public override void WriteLine(string value)
        {
            if (System.Threading.Thread.CurrentThread.ManagedThreadId == thread)
                base.WriteLine(value);
            else
                console.WriteLine(value);
        }
    }

    [Fact]
    public void TheBottomToolbarOpensWindowsByNameAndTheHeaderGoesBackAlongTheHistory()
    {
        // the main UI and every window on the way render without an exception
        var log = new ThreadLog();
        Console.SetOut(log);
        try
        {
            ToolbarRoundTrip();
        }
        finally
        {
            Console.SetOut(log.console);
        }
        Assert.False(log.ToString().Contains("[Exception]"), log.ToString());
    }

    static void ToolbarRoundTrip()
    {
        EnterMainUI();
        string[] buttons = { "Shop", "Equip", "Talent", "Ranking", "Prize" };
        foreach (string button in buttons)
        {
            Assert.True(UICamera.Click(Find("MainUI/Camera/WindowNavigation/" + button)));
            TickUntil(() => !WindowMgr.isAnimationPlaying);
            Assert.Equal(button + "Window", WindowMgr.current.name);
        }

        GameObject back = Find("MainUI/Camera/HeaderBar/backButton");
        for (int i = buttons.Length - 2; i >= 0; i--)
        {
            Assert.True(UICamera.Click(back));
            TickUntil(() => !WindowMgr.isAnimationPlaying);
            Assert.Equal(buttons[i] + "Window", WindowMgr.current.name);
        }
        Assert.True(UICamera.Click(back));
        TickUntil(() => !WindowMgr.isAnimationPlaying);
        Assert.Equal("MainWindow", WindowMgr.current.name);
    }

    [Fact]
    public void ADialogQueuedWhileAnotherIsOpenShowsAfterItCloses()
    {
        EnterMainUI();
        Dialog first = DialogMgr.Load("GoRecharge");
        Dialog second = DialogMgr.queueDialog("ResetTalent");
        Ticks(2);
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        Assert.Same(first, DialogMgr.currentDialog);
        Assert.Null(DialogMgr.queueDialog("NoSuchDialog"));

        DialogMgr.Hide(first);
        TickUntil(() => DialogMgr.currentDialog == second && second.gameObject.activeSelf);
        Assert.False(first.gameObject.activeSelf);

        DialogMgr.Hide(second);
        TickUntil(() => DialogMgr.IsEmpty && !second.gameObject.activeSelf);
    }

    /// <summary>
    /// The rank queue left while no match dialog shows closes nothing: the dialogs queued later
    /// still come one at a time.
    /// </summary>
    [Fact]
    public void LeavingTheRankQueueWithNoDialogShownKeepsTheQueueOneAtATime()
    {
        EnterMainUI();
        new com.syvanex.fight.ScRankReady(0, com.syvanex.fight.CsRankReady.CANCEL_READY, 0).run();
        Dialog first = DialogMgr.Load("GoRecharge");
        Dialog second = DialogMgr.queueDialog("ResetTalent");
        Dialog third = DialogMgr.queueDialog("GoShop");
        Ticks(2);

        DialogMgr.Hide(first);
        TickUntil(() => !first.gameObject.activeSelf);
        Ticks(2);
        Assert.Same(second, DialogMgr.currentDialog);
        Assert.False(third.gameObject.activeSelf);

        DialogMgr.Hide(second);
        TickUntil(() => DialogMgr.currentDialog == third && third.gameObject.activeSelf);
        DialogMgr.Hide(third);
        TickUntil(() => DialogMgr.IsEmpty && !third.gameObject.activeSelf);
    }

    [Fact]
    public void AModalOpensAndClosesAndAQueuedOneWaitsForIt()
    {
        EnterMainUI();
        BaseModal box = ModalMgr.Load("ConfirmBox");
        Assert.NotNull(box);
        Ticks(15);
        Assert.True(box.gameObject.activeSelf);
        Assert.Same(box, ModalMgr.currentDialog);

        ModalMgr.Queue("GoToBuy");
        Ticks(2);
        Assert.False(Find("Modals").transform.Find("GoToBuy").gameObject.activeSelf);

        ModalMgr.Hide(box);
        TickUntil(() => !box.gameObject.activeSelf && ModalMgr.currentDialog != null && ModalMgr.currentDialog.name == "GoToBuy");
        ModalMgr.HideAll();
        TickUntil(() => ModalMgr.IsEmpty);
    }

    [Fact]
    public void TheHeaderShowsTheMoneyOfTheServersSyncAndFollowsItsChanges()
    {
        EnterMainUI();
        UILabel money = Find("MainUI/Camera/HeaderBar/moneyCount").GetComponent<UILabel>();
        Assert.Equal("1000", money.text);

        new ScAcountSync(20, 2500, 5).run();
        Engine.Tick();
        Assert.Equal("2500", money.text);
        Assert.Equal(2500, UserManager.userInfo.money);
    }

    [Fact]
    public void AProtocolQueuedForTheMainUIRunsOnceOnItsNextLoad()
    {
        var tab = new Equip();
        new ScEquipGroup(new EquipGroup { equips = new List<Equip> { tab } }).run();
        int changes = 0;
        Action<int, int, int> counter = (t, pos, id) => changes++;
        EquipManager.onEquipChanged += counter;
        try
        {
            // sent while no main UI is up (as in battle): kept until the main UI loads
            new ScEquipChange(0, Equip.POS_MAIN_WEAPON, 1001).run();
            Assert.Equal(0, changes);
            EnterMainUI();
            Assert.Equal(1, changes);

            Application.LoadLevel("Blank");
            Engine.Tick();
            EnterMainUI();
            Assert.Equal(1, changes);
        }
        finally
        {
            EquipManager.onEquipChanged -= counter;
        }
    }
}
