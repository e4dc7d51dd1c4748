using System.Collections.Generic;
using System.Linq;
using com.syvanex.gclient;
using gcode;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The offline modes besides the robot fight, entered from the lobby as the program plays them: the
/// shooting range from the offline window, whose RangeServer raises the waves' targets, and whose
/// result the stand-in rewards.
/// </summary>
public partial class RobotBattleTests
{
    /// <summary>
    /// The first wave raises a target in each band; shots through RangeCommander wear them down and
    /// a broken one scores its points times its band's rate. When the time runs out the score goes
    /// to the stand-in, which gives the first goal's reward, and the MainUI shows it.
    /// </summary>
    [Fact]
    public void ARangeWavesTargetsScoreByTheirBandAndTheRunsEndShowsTheGoalReached()
    {
        ShopTests.LogIn("alice");
        int money = UserManager.userInfo.money;
        WindowMgr.LoadWindow("OfflineWindow");
        TickUntil(() => WindowMgr.current.name == "OfflineWindow" && !WindowMgr.isAnimationPlaying);
        Assert.True(UICamera.Click(GameObject.Find("MainUI/OfflineWindow/RangeMode")));
        AHarrow near = null, middle = null, far = null;
        TickUntil(() => (near = Harrow(1f)) != null && (middle = Harrow(1.5f)) != null && (far = Harrow(2f)) != null, 30000);

        RangeShot(near.roleid);
        Assert.Equal(10, FireRange.score);
        RangeShot(far.roleid);
        Assert.Equal(10, FireRange.score);
        RangeShot(far.roleid);
        RangeShot(middle.roleid);
        RangeShot(middle.roleid);
        Assert.Equal(10 + 60 + 30, FireRange.score);
        Assert.Equal(3, FireRange.breaks);

        RangeServer.Instance.AddTime(-RangeServer.Duration);
        ScoreDialog dialog = null;
        TickUntil(() => (dialog = DialogMgr.currentDialog as ScoreDialog) != null, 30000);
        Assert.Equal("OfflineWindow", WindowMgr.current.name);
        Assert.Equal(TextPool.Get(295, 100), dialog.highScore.text);
        Assert.Equal(TextPool.Get(298, 100, 20, 100, 0), dialog.reward.text);
        Assert.Equal(money + 100, UserManager.userInfo.money);
    }

    /// <summary>A living target of the range's band with this score rate.</summary>
    static AHarrow Harrow(float band)
    {
        return Object.FindObjectsOfType<AHarrow>().FirstOrDefault(h => h.scoreRate == band && h.alive);
    }

    static void RangeShot(int target)
    {
        RangeCommander.Shoot(Hero, Vector3.zero, Vector3.forward, new List<TargetHit> { new TargetHit(target, 10f, 2, new Vec3(), new Vec3()) });
    }
}
