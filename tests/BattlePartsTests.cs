using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle controls' layout: where a control moved on the layout board is put back.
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
    public void AMovedControlKeepsItsDistanceToTheLeftEdgeItIsAnchoredTo()
    {
        // the rocker is anchored left and bottom
        var rocker = new GameObject("Rocker").AddComponent<LMove>();
        rocker.title = LTitle.Rocker;
        rocker.Position(new Vector3(-500f, -200f, 0f));

        var control = new GameObject("Control").transform;
        control.localPosition = new Vector3(0f, 0f, 2f);
        LLayout.Layout(control, LTitle.Rocker);
        Assert.Equal(new Vector3(-500f, -200f, 2f), control.localPosition);

        // a wider screen moves it away from the centre as far as the left edge moves
        float half = LLayout.Width * 0.5f;
        Screen.width = 1600;
        LLayout.Layout(control, LTitle.Rocker);
        Assert.Equal(-500f - (LLayout.Width * 0.5f - half), control.localPosition.x, 3);
        Assert.Equal(-200f, control.localPosition.y, 3);
    }
}
