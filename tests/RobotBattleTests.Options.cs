using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The battle's options overlay (GameOption) in the robot fight: its settings tab sets the same
/// saved settings as the lobby's options, and its surrender asks first (QuitWarning), then leaves
/// the fight for the main UI with the match counted as lost.
/// </summary>
public partial class RobotBattleTests
{
    [Fact]
    public void TheBattleOptionsSetTheSavedSettingsAndSurrenderAsksThenReturnsToTheMainUIAsALoss()
    {
        EnterLevel();
        TickUntil(() => GameObject.Find("TopPanel/Options") != null, 30000);

        Click(GameObject.Find("TopPanel/Options"));
        Assert.True(GameOption.Instance.IsVisible);
        Click(GameObject.Find("btnOption"));
        GameObject.Find("gameSettings/Music").GetComponent<UISlider>().sliderValue = 0.7f;
        Click(GameObject.Find("gameSettings/IsMovable"));
        Assert.Equal(0.7f, GlobalConfigs.Music);
        Assert.True(GameOptions.IsMovable);

        Click(GameObject.Find("GameOption/Quit"));
        Assert.Equal("QuitWarning", DialogMgr.currentDialog.name);
        Click(GameObject.Find("QuitWarning/Cancel"));
        Ticks(30);
        Assert.Null(DialogMgr.currentDialog);
        Assert.Equal("Depot", Application.loadedLevelName);

        Click(GameObject.Find("GameOption/Quit"));
        Click(GameObject.Find("QuitWarning/Confirm"));
        TickUntil(() => Application.loadedLevelName == "MainUI" && WindowMgr.current != null && !WindowMgr.isAnimationPlaying, 30000);
        Assert.Equal("MainWindow", WindowMgr.current.name);
        Assert.Equal(1, UserPrompts.TodayLoses);
        // the settings are static: the next test starts from the defaults
        GlobalConfigs.DeleteConfigs();
    }
}
