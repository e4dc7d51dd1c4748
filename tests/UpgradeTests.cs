using System;
using System.Linq;
using com.syvanex.equip;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The slot machine, weapon upgrades and talents as the program runs them: logged in from the
/// launch scene against the game-server stand-in started in-process, in the MainUI scene the host
/// builds, through Strengthener, TalentManager and their screens.
/// </summary>
[Collection("Game")]
public class UpgradeTests : StandInTests
{
    /// <summary>
    /// Item ids as the assertions use them: the Falcon Rifle, its promoted version, its piece, and
    /// the Hawk Pistol.
    /// </summary>
    const int Falcon = 106001, Falcon2 = 106002, FalconPiece = 306001, Hawk = 107001;

    public override void Dispose()
    {
        // the equipping help a new role gets may still be up
        ModalMgr.HideAll();
        // Waits until ModalMgr reports nothing up before the base teardown runs.
        TickUntil(() => ModalMgr.IsEmpty);
        base.Dispose();
    }

    /// <summary>Taps a button of the promote window once its last animation let it go.</summary>
    static void Tap(UIButton button)
    {
        // Clicks only once the button is enabled and active in the hierarchy, because an earlier
        // animation may still be holding it.
        TickUntil(() => button.isEnabled && button.gameObject.activeInHierarchy);
        Click(button.gameObject);
    }

    [Fact]
    public void ASpinPaysItsStakeForItsReelsPrizeAndAResearchedWeaponIsPromotedWithItsPieces()
    {
        LogIn("alice");
        server.SetGems(10);
        TickUntil(() => UserManager.GetGem() == 10);
        Strengthener.DoStake(CsSlotMachineStart.TYPE_RMB, 2);
        // AppSurplus is zeroed so the wait below sees the server set it back to MaxAppends;
        // GoStart takes the stake of 2 gems, leaving 8 of 10.
        Strengthener.AppSurplus = 0;
        Assert.True(Strengthener.GoStart(1, true));
        TickUntil(() => UserManager.GetGem() == 8 && Strengthener.AppSurplus == Strengthener.MaxAppends);
        // The prize is the odds for this spin multiplied by the stake of 2, and GoEnd must pay
        // exactly that in study points.
        int prize = Strengthener.GetOdds(3) * 2;
        Strengthener.GoEnd();
        TickUntil(() => Strengthener.studyPoint == prize);

        DepotManager.SendBuy(3301);
        TickUntil(() => DepotManager.Contains(Falcon));
        // Closes the dialog the purchase left up, so the window opened next is the current one.
        DialogMgr.HideAndClear(DialogMgr.currentDialog);
        Open("UpgradeListWindow");
        Click(UnityEngine.Object.FindObjectsOfType<PartItemSolt>().First(s => s.partsName.text == "Falcon Rifle").gameObject);
        WindowShown("NewPromoteWindow");
        var unit = ((PromoteWindow2)WindowMgr.current).promoteDivision;
        TickUntil(() => unit.title.text == "Falcon Rifle");
        Tap(unit.strength);
        Tap(unit.strength);
        TickUntil(() => Strengthener.GetGunProgress(Falcon) == 2);
        // Two strengthen taps must bring progress to 2 and cost 200 study points in all.
        Assert.Equal(prize - 200, Strengthener.studyPoint);

        // the pieces short, the client says so
        Tap(unit.promote);
        // Promoting without the pieces is refused with notice 5136; buying item 3303 then brings
        // the piece count to 2.
        Notified(5136);
        DepotManager.SendBuy(3303);
        TickUntil(() => Strengthener.GetPieces(ResearchData.GetPart(Falcon)) == 2);
        Tap(unit.promote);
        TickUntil(() => unit.title.text == "Falcon Rifle II");
        // After promotion the Falcon Rifle and its pieces are gone and the promoted rifle takes
        // their place, with the stars label reading 3.
        Assert.True(DepotManager.Contains(Falcon2));
        Assert.False(DepotManager.Contains(Falcon) || DepotManager.Contains(FalconPiece));
        Assert.Equal("3", unit.stars.levelLabel.text);
        // the upgraded gun gives a research talent point
        TickUntil(() => TalentManager.researchPoint == 1);
    }

    /// <summary>
    /// The promote window's stat rows show the promoted version's figures once it is promoted:
    /// the Hawk Pistol II's clip and reserve, no longer those of the Hawk Pistol.
    /// </summary>
    [Fact]
    public void APromotedWeaponsStatsShowItsNewVersion()
    {
        LogIn("dave");
        server.SetGems(1);
        TickUntil(() => UserManager.GetGem() == 1);
        Strengthener.DoStake(CsSlotMachineStart.TYPE_RMB, 1);
        Strengthener.AppSurplus = 0;
        Assert.True(Strengthener.GoStart(1, true));
        TickUntil(() => UserManager.GetGem() == 0 && Strengthener.AppSurplus == Strengthener.MaxAppends);
        Strengthener.GoEnd();
        // The one-gem stake must pay at least 100 study points, enough for the single strengthen
        // below.
        TickUntil(() => Strengthener.studyPoint >= 100);

        DepotManager.SendBuy(3302);
        TickUntil(() => DepotManager.Contains(Hawk));
        DialogMgr.HideAndClear(DialogMgr.currentDialog);
        Open("UpgradeListWindow");
        Click(UnityEngine.Object.FindObjectsOfType<PartItemSolt>().First(s => s.partsName.text == "Hawk Pistol").gameObject);
        WindowShown("NewPromoteWindow");
        var window = (PromoteWindow2)WindowMgr.current;
        // The stat row first shows the Hawk Pistol's clip and reserve; after promotion it must
        // switch to 15/45.
        TickUntil(() => window.property.ammoBar.text == "12/36");
        Tap(window.promoteDivision.strength);
        TickUntil(() => Strengthener.GetGunProgress(Hawk) == 1);
        Tap(window.promoteDivision.promote);
        TickUntil(() => window.promoteDivision.title.text == "Hawk Pistol II");
        Assert.Equal("15/45", window.property.ammoBar.text);
    }

    [Fact]
    public void AStakeThePurseCannotPayIsRefusedAndTheExtraReelSpinsThreeTimesAtMostForItsPrice()
    {
        LogIn("carol");
        Strengthener.DoStake(CsSlotMachineStart.TYPE_HONOR, Strengthener.PriceHonor);
        // An honor stake the purse can't pay is refused before anything is sent: GoStart returns
        // false and notice 5141 shows.
        Assert.False(Strengthener.GoStart(1, true));
        Notified(5141);

        Strengthener.DoStake(CsSlotMachineStart.TYPE_RMB, 1);
        server.SetGems(100000);
        TickUntil(() => UserManager.GetGem() == 100000);
        Strengthener.AppSurplus = 0;
        Strengthener.GoStart(1, true);
        TickUntil(() => Strengthener.AppSurplus == Strengthener.MaxAppends);
        int gems = UserManager.GetGem(), sames = Strengthener.GetSames(3);
        // Each extra spin costs GetAppendPrice of the same-symbol count, the top slot-4 value and
        // the extras already taken; expected gems drop by that much and AppSurplus by one per
        // spin.
        for (int taken = 0; taken < Strengthener.MaxAppends; taken++)
        {
            gems -= Strengthener.GetAppendPrice(sames, Strengthener.GetMaxSlot4(), taken);
            Strengthener.GoExtra();
            TickUntil(() => Strengthener.AppSurplus == Strengthener.MaxAppends - taken - 1 && UserManager.GetGem() == gems);
        }
        // One more extra after MaxAppends is refused with notice 5142, and the final check shows
        // it costs no gems.
        Strengthener.GoExtra();
        Notified(5142);
        // With a stake of 1, the prize is the odds alone.
        int prize = Strengthener.GetOdds(4);
        Strengthener.GoEnd();
        TickUntil(() => Strengthener.studyPoint == prize);
        Assert.Equal(gems, UserManager.GetGem());
    }

    [Fact]
    public void ATalentPointOfTheRankIsSpentOnceAndAPaidResetGivesItBack()
    {
        LogIn("bob");
        Assert.Equal(0, TalentManager.VisibleTalentPoint);
        // 300 experience must raise Bob to one visible talent point. Spending it on talent 1
        // leaves none, so talent 2 is refused with notice 5125.
        server.RoleCommand("exp bob 300");
        TickUntil(() => TalentManager.VisibleTalentPoint == 1);
        TalentManager.GoAddTalent(1);
        TickUntil(() => TalentManager.GetTalentPoint(1) == 1 && TalentManager.VisibleTalentPoint == 0);
        TalentManager.GoAddTalent(2);
        Notified(5125);
        Assert.Equal(0, TalentManager.GetTalentPoint(2));

        // the reset is offered for its price; short of gems the client prompts a recharge
        Open("TalentWindow");
        Click(((TalentWindow)WindowMgr.current).resetTalentPoints);
        var reset = (TalentResetDlg)DialogMgr.currentDialog;
        // The reset dialog quotes its price of 10 gems. With no gems, accepting it opens
        // GoRecharge instead of resetting.
        Assert.Equal(TextPool.Get(409, "Talents", 10), reset.content.text);
        Click(reset.ok);
        Assert.IsType<GoRecharge>(DialogMgr.currentDialog);
        DialogMgr.HideAndClear(DialogMgr.currentDialog);

        server.SetGems(15);
        TickUntil(() => UserManager.GetGem() == 15);
        Click(((TalentWindow)WindowMgr.current).resetTalentPoints);
        Click(((TalentResetDlg)DialogMgr.currentDialog).ok);
        TickUntil(() => TalentManager.VisibleTalentPoint == 1 && TalentManager.GetTalentPoint(1) == 0);
        // With 15 gems the reset goes through: talent 1 returns to 0, the point comes back, and 15
        // minus 10 leaves 5 gems.
        Assert.Equal(5, UserManager.GetGem());
    }
}
