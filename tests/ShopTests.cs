using System;
using System.IO;
using System.Linq;
using com.syvanex.equip;
using com.syvanex.shop;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The shop, depot and loadouts as the program runs them: logged in from the launch scene against
/// the game-server stand-in started in-process, in the MainUI scene the host builds, through the
/// real managers and the stand-in's answers from the shipped tables.
/// </summary>
[Collection("Game")]
public class ShopTests : IDisposable
{
    const int ScoutRifle = 101001, RifleAmmo = 201001, Piece = 301001, ViperSmg = 101003;
    readonly StandInServer server;
    readonly string dir = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));

    public ShopTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        DataMaker.Make(AssetLoader.resourceRoot);
        server = new StandInServer(new GameServer.Settings { HttpPort = 0, TcpPort = 0 }) { Log = _ => { } };
        server.Start();
        Environment.SetEnvironmentVariable("GAME_RESOURCE_SITE", server.Url + "/bm");
        Scenes.Register();
        Engine.RegisterScene("Blank", () => { });
    }

    public void Dispose()
    {
        GsServer.Instance.Close();
        Application.LoadLevel("Blank");
        Engine.Tick();
        server.Stop();
        Engine.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_RESOURCE_SITE", null);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        Directory.Delete(dir, true);
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    static void Click(GameObject go)
    {
        Assert.True(UICamera.Click(go));
    }

    /// <summary>
    /// From the launch scene into the main UI as this account, making its role on its first login;
    /// the dialogs the login queues are closed.
    /// </summary>
    internal static void LogIn(string name)
    {
        Application.LoadLevel("Launch");
        LoginUI launch = null;
        TickUntil(() => (launch = Find<LoginUI>()) != null && launch.enterGameGo.activeInHierarchy);
        Click(launch.btnEnterGame);
        LoginWindow form = null;
        TickUntil(() => (form = Find<LoginWindow>()) != null);
        form.userName.text = name;
        form.password.text = "pw";
        Click(form.loginBtn);
        CharacterCreater creater = null;
        TickUntil(() => (creater = Find<CharacterCreater>()) != null || WindowMgr.current != null);
        if (creater != null)
        {
            creater.nameInput.SendMessage("OnInput", name);
            Click(creater.confirm.gameObject);
        }
        TickUntil(() => WindowMgr.current != null && WindowMgr.current.name == "MainWindow" && !WindowMgr.isAnimationPlaying);
        if (DialogMgr.currentDialog != null)
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
    }

    static void Open(string window)
    {
        WindowMgr.LoadWindow(window);
        TickUntil(() => WindowMgr.current.name == window && !WindowMgr.isAnimationPlaying && !WindowMgr.current.IsRendering);
    }

    /// <summary>Taps the buy button of the shop's row showing this item and says yes to the price.</summary>
    static void Buy(string item)
    {
        ShopListItem row = null;
        TickUntil(() => (row = UnityEngine.Object.FindObjectsOfType<ShopListItem>().FirstOrDefault(r => r.itemName.text == item)) != null);
        Click(row.buyBtn.gameObject);
        ConfirmBox box = null;
        TickUntil(() => (box = ModalMgr.currentDialog as ConfirmBox) != null);
        Click(box.yes);
    }

    [Fact]
    public void ABoughtItemCostsItsPriceAndEquippedStaysInItsLoadoutOverALogin()
    {
        LogIn("alice");
        Open("ShopWindow");
        Buy("Scout Rifle");
        TickUntil(() => DepotManager.Contains(ScoutRifle));
        Assert.Equal(server.settings.StartMoney - 300, UserManager.userInfo.money);

        // the item got shows with the loadout to equip it into
        GetItemDialog got = null;
        TickUntil(() => (got = DialogMgr.currentDialog as GetItemDialog) != null && got.itemName.text == "Scout Rifle");
        Assert.Equal(TextPool.Get(204, 1), got.equipLabel.text);
        Click(got.equip.gameObject);
        // in place of the initial weapon a new role holds
        TickUntil(() => EquipManager.GetEquip(0).equipmap[Equip.POS_MAIN_WEAPON] == ScoutRifle);

        // a new login gets the package and the loadout back from the server
        GsServer.Instance.Close();
        new ScEquipGroup(new com.syvanex.equip.EquipGroup()).run();
        DepotManager.packageItems.Clear();
        LogIn("alice");
        TickUntil(() => EquipManager.EquipCount == 1 && DepotManager.Contains(ScoutRifle));
        Assert.Equal(ScoutRifle, EquipManager.GetEquip(0).equipmap[Equip.POS_MAIN_WEAPON]);
        Open("EquipWindow");
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<EquipPicker>(), p => p.position == Equip.POS_MAIN_WEAPON && p.itemName.text == "Scout Rifle");
    }

    [Fact]
    public void APurchaseShortOfGemsPromptsARechargeAndTheServerRefusesOneSentAnyway()
    {
        LogIn("bob");
        Open("ShopWindow");
        ShopListItem storm = null;
        TickUntil(() => (storm = UnityEngine.Object.FindObjectsOfType<ShopListItem>().FirstOrDefault(r => r.itemName.text == "Storm Rifle")) != null);
        Click(storm.buyBtn.gameObject);
        GoRecharge prompt = DialogMgr.currentDialog as GoRecharge;
        Assert.NotNull(prompt);
        Assert.Equal(TextPool.Get(3001), prompt.content.text);
        Assert.Null(ModalMgr.currentDialog);

        // the server takes nothing for a row the purse cannot pay; the next purchase is counted
        // from the same purse
        bool refused = false;
        Action<int> bought = id => Assert.Equal(3101, id);
        DepotManager.onBuySuccess += bought;
        try
        {
            GsServer.Instance.Send(new CsBuy(3002, 1));
            DepotManager.SendBuy(3101, 2);
            TickUntil(() => DepotManager.Contains(RifleAmmo));
            refused = !DepotManager.Contains(101002);
        }
        finally
        {
            DepotManager.onBuySuccess -= bought;
        }
        Assert.True(refused);
        Assert.Equal(60, DepotManager.GetDynamic(RifleAmmo).subcount);
        Assert.Equal(server.settings.StartMoney - 40, UserManager.userInfo.money);
        Assert.Equal(0, UserManager.userInfo.gold);
    }
}
