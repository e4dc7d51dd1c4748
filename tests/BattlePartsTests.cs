using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Rules of the battle's helper parts: the touch layout's anchoring and pixel rects, the spawner's
/// pool, and the UI countdown.
/// </summary>
[Collection("Game")]
public class BattlePartsTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "battle-parts-tests-" + Guid.NewGuid().ToString("N"));

    public BattlePartsTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
    }

    public void Dispose()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    [Fact]
    public void MovedControlKeepsItsDistanceToTheAnchoredEdges()
    {
        // the rocker is anchored left and bottom, the trigger right and bottom
        var rocker = new GameObject("Rocker").AddComponent<LMove>();
        rocker.title = LTitle.Rocker;
        rocker.Position(new Vector3(-500f, -200f, 0f));
        var trigger = new GameObject("Trigger").AddComponent<LMove>();
        trigger.title = LTitle.Trigger;
        trigger.Position(new Vector3(450f, -100f, 0f));

        var control = new GameObject("Control").transform;
        control.localPosition = new Vector3(0f, 0f, 2f);
        LLayout.Layout(control, LTitle.Rocker);
        Assert.Equal(new Vector3(-500f, -200f, 2f), control.localPosition);

        // a wider screen moves both away from the centre, each keeping its edge distance
        float half = LLayout.Width * 0.5f;
        Screen.width = 1600;
        float wider = LLayout.Width * 0.5f - half;
        LLayout.Layout(control, LTitle.Rocker);
        Assert.Equal(-500f - wider, control.localPosition.x, 3);
        Assert.Equal(-200f, control.localPosition.y, 3);
        LLayout.Layout(control, LTitle.Trigger);
        Assert.Equal(450f + wider, control.localPosition.x, 3);
        Assert.Equal(-100f, control.localPosition.y, 3);
    }

    [Fact]
    public void TouchRectsArePixelsScaledAndResetByDeleteAll()
    {
        // 1280x720: 0.9375 pixels per unit of the 768-high UI; the trigger's default centre is 170
        // units from the right edge and 240 above the bottom, its side 200 units
        Rect rect = LLayout.TriggerRect;
        Assert.Equal(1280f - 170f * 0.9375f, rect.center.x, 3);
        Assert.Equal(240f * 0.9375f, rect.center.y, 3);
        Assert.Equal(187.5f, LLayout.TriggerW, 3);
        Assert.True(rect.Contains(new Vector2(1120f, 225f)));
        Assert.False(LLayout.PoseRect.Contains(new Vector2(1120f, 225f)));

        LLayout.SetFloat(LTitle.Trigger, LKey.Scale, 2f);
        Assert.Equal(375f, LLayout.TriggerW, 3);
        Assert.Equal(rect.center, LLayout.TriggerRect.center);
        var control = new GameObject("Trigger").transform;
        LLayout.Layout(control, LTitle.Trigger);
        Assert.Equal(new Vector3(2f, 2f, 1f), control.localScale);

        LLayout.DeleteAll();
        Assert.Equal(187.5f, LLayout.TriggerW, 3);
    }

    [Fact]
    public void SpawnerReusesParkedClonesWithinItsLimit()
    {
        var prototype = new GameObject("Spark");

        GameObject a = Spawner.Create(prototype);
        Assert.True(a.activeSelf);
        Spawner.Destroy(a);
        Assert.False(a.activeSelf);
        Assert.Same(a, Spawner.Create(prototype, false, false));
        Assert.False(a.activeSelf);
        Assert.NotSame(a, Spawner.Create(prototype, true));

        // destroyed for good: never handed out again
        Spawner.Destroy(a, false);
        Engine.Tick();
        Assert.True(Spawner.Create(prototype) != a);

        // reserving tops the pool up to the count, keeps at most the limit parked
        var shell = new GameObject("Shell");
        Spawner.Reserve(shell, 2, false, 2);
        Spawner.Reserve(shell, 2, false, 2);
        GameObject s1 = Spawner.Create(shell), s2 = Spawner.Create(shell), s3 = Spawner.Create(shell);
        Spawner.Release(s1);
        Spawner.Release(s2);
        Spawner.Release(s3);
        Engine.Tick();
        Assert.True(s3 == null);
        Assert.Same(s2, Spawner.Create(shell));
        Assert.Same(s1, Spawner.Create(shell));
    }

    [Fact]
    public void CountdownCountsFromItsTimeAndStopsAtZero()
    {
        var go = new GameObject("Timer");
        var label = go.AddComponent<UILabel>();
        var timer = go.AddComponent<Countdown>();

        timer.Reset(65f);
        Assert.Equal("1:05", label.text);
        Assert.False(timer.Running);

        timer.StartJob();
        Ticks(31);
        Assert.True(timer.Running);
        Assert.Equal("1:04", label.text);

        // stopped, the time left holds; a restart counts again from time
        timer.StopJob();
        float left = timer.leftTime;
        Ticks(10);
        Assert.Equal(left, timer.leftTime);
        timer.time = 1f;
        timer.StartJob();
        Ticks(40);
        Assert.False(timer.Running);
        Assert.Equal(0f, timer.leftTime);
        Assert.Equal("0:00", label.text);
    }
}
