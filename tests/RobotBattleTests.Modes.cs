using System.Collections.Generic;
using System.Linq;
using client;
using com.syvanex.gclient;
using gcode;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The offline modes besides the robot fight, entered from the lobby as the program plays them: the
/// shooting range from the offline window, whose RangeServer raises the waves' targets, and whose
/// result the stand-in rewards; the tutorial from the battle window, whose GreenServer runs the
/// guide's steps before the robot level's fight, and which the stand-in keeps as played.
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
        LogIn("alice");
        int money = UserManager.userInfo.money;
        Open("OfflineWindow");
        Click(GameObject.Find("MainUI/OfflineWindow/RangeMode"));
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
        ScoreDialog dialog = DialogShown<ScoreDialog>(30000);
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

    /// <summary>
    /// The hero cannot walk before the pursuing step is taken on, nor hurt before the killing one;
    /// each step goes on once its targets are looked at, its area reached, its enemy killed, and
    /// the last one starts the fight and reports the tutorial played through. The stand-in keeps
    /// that: logged in again on another device, the battle window no longer offers it.
    /// </summary>
    [Fact]
    public void TheTutorialGatesMovingAndKillingStepByStepAndOncePlayedIsNotOfferedAgain()
    {
        LogIn("alice");
        Click(TutorialEntry());
        TickUntil(() => GreenPanel.Instance != null && ClientManager.GetUser() != null, 30000);
        Warrior hero = ClientManager.GetUser();
        Next();
        Next();
        foreach (AAimObject aim in AGreenArgs.Instance.aimObjects)
        {
            Camera.main.transform.LookAt(aim.transform);
            Ticks(3);
        }
        Assert.Equal(AGreenGuider.TaskPursue, AGreenGuider.CurrentID);
        Vector3 start = hero.transform.position;
        for (int i = 0; i < 10; i++)
            Walk();
        Assert.True(Vector3.Distance(start, hero.transform.position) < 0.01f);
        TickUntil(() => DataPool.IsAlive(AGreenArgs.Enemy1_ID));
        float full = DataPool.GetPlayerData(AGreenArgs.Enemy1_ID).hp;
        Shoot(AGreenArgs.Enemy1_ID, 1);
        Assert.Equal(full, DataPool.GetPlayerData(AGreenArgs.Enemy1_ID).hp);

        Next();
        Camera.main.transform.LookAt(AGreenArgs.Instance.arrowArea.transform);
        TickUntil(() => Walk() && AGreenGuider.CurrentID == AGreenGuider.TaskFirstKill);
        Next();
        while (DataPool.IsAlive(AGreenArgs.Enemy1_ID))
            Shoot(AGreenArgs.Enemy1_ID, 1);
        TickUntil(() => ClientManager.AllPlayers.Length == 4, 30000);
        Assert.True(AGreenGuider.IsDone);
        Assert.All(ClientManager.AllPlayers, w => Assert.True(w.roleid >= Hero));

        ClientManager.Destroy();
        GsServer.Instance.Close();
        PlayerPrefs.DeleteAll();
        LogIn("alice");
        Assert.False(TutorialEntry().activeSelf);
    }

    /// <summary>The battle window's tutorial entry.</summary>
    static GameObject TutorialEntry()
    {
        Open("BattleWindow");
        return ((BattleWindow)WindowMgr.current).greenWizzard;
    }

    /// <summary>Taps the guide's text on to the step or its task.</summary>
    static void Next()
    {
        Click(GameObject.Find("GreenPanel/GreenParts(Clone)/Center/Next"));
        Ticks(5);
    }

    static bool Walk()
    {
        TouchMover.Instance.Move(Vector2.up);
        Engine.Tick();
        return true;
    }
}
