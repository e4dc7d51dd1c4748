using System;
using com.syvanex.equip;
using com.syvanex.shop;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The shop, depot and loadouts as the program runs them: logged in from the launch scene against
/// the game-server stand-in started in-process, in the MainUI scene the host builds, through the
/// real managers and the stand-in's answers from the shipped tables.
/// </summary>
[Collection("Game")]
public class ShopTests : StandInTests
{
    const int ScoutRifle = 101001, Sidearm = 102001, RifleAmmo = 201001, PistolAmmo = 201002, Piece = 301001, ViperSmg = 101003;

    /// <summary>Taps the buy button of the shop's row showing this item and says yes to the price.</summary>
    static void Buy(string item)
    {
        Click(Shown<ShopListItem>(r => r.itemName.text == item).buyBtn.gameObject);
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
    public void ANewRolesLoadoutHoldsAMainGunAndAPistolWhoseAmmoItShows()
    {
        LogIn("dave");
        Open("EquipWindow");
        // the page goes on to the guns' ammo slots only with both guns in the loadout
        Shown<EquipCarouselItemSlot>(p => p.mainWeaponSlot.name.text == "Rifle Ammo" && p.minorWeaponSlot.name.text == "Pistol Ammo");
    }

    [Fact]
    public void APurchaseShortOfGemsPromptsARechargeAndTheServerRefusesOneSentAnyway()
    {
        LogIn("bob");
        Open("ShopWindow");
        Click(Shown<ShopListItem>(r => r.itemName.text == "Storm Rifle").buyBtn.gameObject);
        GoRecharge prompt = DialogMgr.currentDialog as GoRecharge;
        Assert.NotNull(prompt);
        Assert.Equal(TextPool.Get(3001), prompt.content.text);
        Assert.True(ModalMgr.currentDialog == null);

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

    [Fact]
    public void APistolPickedInTheDepotIsEquippedGetsItsAmmoAndIsRepairedWhileTheGoldLasts()
    {
        LogIn("carol");
        Open("ShopWindow");
        Click(GameObject.Find("Weapon"));
        Buy("Sidearm");
        DialogMgr.HideAndClear(DialogShown<GetItemDialog>());

        // the loadout's pistol slot opens the depot on the pistols owned; the one tapped is equipped
        Open("EquipWindow");
        Click(Shown<EquipPicker>(p => p.position == Equip.POS_MINOR_WEAPON).gameObject);
        WindowShown("DepotWindow");
        Click(Shown<DepotListItem>(r => r.weaponName.text == "Sidearm").gameObject);
        TickUntil(() => WindowMgr.current.name == "EquipWindow" && EquipManager.GetEquip(0).equipmap[Equip.POS_MINOR_WEAPON] == Sidearm);

        // its ammo slot, once the page knows the pistol, buys the pistol's ammo from the gold row
        GameObject ammoSlot = Shown<EquipCarouselItemSlot>(p => true).minorWeaponSlot.gameObject;
        TickUntil(() => UICamera.Click(ammoSlot) && DialogMgr.currentDialog is PurChangeBullet);
        var bullets = (PurChangeBullet)DialogMgr.currentDialog;
        Click(bullets.honorGold.goldBuy);
        TickUntil(() => DepotManager.Contains(PistolAmmo));
        Assert.Equal(20, DepotManager.GetDynamic(PistolAmmo).subcount);
        DialogMgr.HideAndClear(DialogMgr.currentDialog);
        TickUntil(() => DialogMgr.currentDialog == null);

        // worn in battle, it is repaired for a gold a point
        int money = server.settings.StartMoney - 150 - 10;
        Assert.Equal(money, UserManager.userInfo.money);
        server.Wear(30);
        TickUntil(() => DepotManager.GetDynamic(Sidearm).duration == 50);
        Click(GameObject.Find("Repair"));
        TickUntil(() => DepotManager.GetDynamic(Sidearm).duration == 80);
        Assert.Equal(money - 30, UserManager.userInfo.money);

        // short of gold, the client says so and nothing is repaired
        server.SetMoney(10);
        server.Wear(30);
        TickUntil(() => UserManager.userInfo.money == 10 && DepotManager.GetDynamic(Sidearm).duration == 50);
        Click(GameObject.Find("Repair"));
        Notified(3003);
        Ticks(20);
        Assert.Equal(50, DepotManager.GetDynamic(Sidearm).duration);
    }

    [Fact]
    public void PiecesAreSoldRefusedFusionWhileTooFewOrTheGunIsOwnedAndFusedIntoTheirGunOnceEnough()
    {
        LogIn("dave");
        Open("ShopWindow");
        Click(GameObject.Find("Ammo"));
        Buy("Viper SMG Piece");
        DialogMgr.HideAndClear(DialogShown<GetItemDialog>());

        // the depot's goods tab lists the four pieces
        Open("EquipWindow");
        Click(((EquipWindow)WindowMgr.current).enterDepot);
        WindowShown("DepotWindow");
        Click(GameObject.Find("Goods"));
        var depot = (DepotWindow)WindowMgr.current;
        Click(Shown<DepotListItem>(r => r.weaponName.text == "Viper SMG Piece").gameObject);
        TickUntil(() => depot.pieceDetail.saleInfo.text == TextPool.Get(657, 3, 4, -1));

        Click(depot.pieceDetail.sell);
        SellPieceDialog sell = Assert.IsType<SellPieceDialog>(DialogMgr.currentDialog);
        Click(sell.minus);
        Click(sell.minus);
        Click(sell.confirm);
        TickUntil(() => DepotManager.GetDynamic(Piece).subcount == 2);
        Notified(TextPool.Get(5145, "Viper SMG Piece", 2));
        TickUntil(() => UserManager.userInfo.money == server.settings.StartMoney - 160 + 80);

        Click(Shown<DepotListItem>(r => r.weaponName.text == "Viper SMG Piece").gameObject);
        Click(depot.fuse);
        Notified(TextPool.Get(5137, 2, 3));
        Assert.False(DepotManager.Contains(ViperSmg));

        DepotManager.SendBuy(3201);
        TickUntil(() => DepotManager.GetDynamic(Piece).subcount == 6);
        if (DialogMgr.currentDialog != null)
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
        Click(Shown<DepotListItem>(r => r.weaponName.text == "Viper SMG Piece").gameObject);
        Click(depot.fuse);
        TickUntil(() => DepotManager.Contains(ViperSmg) && ModalMgr.currentDialog is GunFusionDialog);
        TickUntil(() => ((GunFusionDialog)ModalMgr.currentDialog).gunName.text == "Viper SMG");
        Assert.Equal(3, DepotManager.GetDynamic(Piece).subcount);

        // the gun owned, the fuse button says so
        ModalMgr.Hide(ModalMgr.currentDialog);
        Click(Shown<DepotListItem>(r => r.weaponName.text == "Viper SMG Piece").gameObject);
        Click(depot.fuse);
        Notified(81);
    }
}
