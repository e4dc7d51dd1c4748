using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The options, the control layout and the back key in the main UI the host builds: settings go
/// through the real OptionsDialog, LayoutModal, GlobalConfigs, GameOptions, LLayout and PlayerPrefs
/// file, and come back after the game is started again.
/// </summary>
public partial class LobbyTests
{
    /// <summary>
    /// The game quit and started again on the same saved data: a fresh engine, the settings read as
    /// InitializeSystem reads them, and the main UI entered anew.
    /// </summary>
    static void Restart()
    {
        Application.LoadLevel("Blank");
        Engine.Tick();
        Engine.Reset();
        GlobalConfigs.Init();
        Scenes.Register();
        Engine.RegisterScene("Blank", () => { });
        EnterMainUI();
    }

    static void OpenOptions()
    {
        Assert.True(UICamera.Click(Find("MainUI/Camera/HeaderBar/openOption")));
        Ticks(2);
        Assert.Equal("Options", DialogMgr.currentDialog.name);
    }

    static void OpenLayout()
    {
        OpenOptions();
        Assert.True(UICamera.Click(Find("Dialogs/Options/modeCustom")));
        TickUntil(() => ModalMgr.currentDialog is LayoutModal && !WindowMgr.isAnimationPlaying);
    }

    /// <summary>
    /// Escape pressed for one frame and let go, as ThreadSyncher reads it; then a second, for the
    /// fades to end.
    /// </summary>
    static void Back()
    {
        InputState.SetKey(KeyCode.Escape, true);
        Engine.Tick();
        InputState.SetKey(KeyCode.Escape, false);
        Ticks(30);
    }

    [Fact]
    public void TheOptionsKeepTheirSettingsThroughARestartAndResetPutsBackTheDefaults()
    {
        EnterMainUI();
        OpenOptions();
        Find("Dialogs/Options/sliderGroup/Music").GetComponent<UISlider>().sliderValue = 0.3f;
        Find("Dialogs/Options/sliderGroup/RotateSpeedX").GetComponent<UISlider>().sliderValue = 0.55f;
        GameObject movable = Find("Dialogs/Options/buttonGroup/IsMovable");
        Assert.False(movable.GetComponent<UIImageButton>().isPressed);
        Assert.True(UICamera.Click(movable));
        DialogMgr.Hide();
        Ticks(2);

        Restart();
        Assert.Equal(0.3f, GlobalConfigs.Music);
        Assert.Equal(55f, GlobalConfigs.RotateSpeedX, 3);
        Assert.True(GameOptions.IsMovable);
        OpenOptions();
        Assert.Equal(0.3f, Find("Dialogs/Options/sliderGroup/Music").GetComponent<UISlider>().sliderValue);
        Assert.True(Find("Dialogs/Options/buttonGroup/IsMovable").GetComponent<UIImageButton>().isPressed);

        Assert.True(UICamera.Click(Find("Dialogs/Options/modeReset")));
        Assert.Equal(1f, Find("Dialogs/Options/sliderGroup/Music").GetComponent<UISlider>().sliderValue);
        Assert.False(Find("Dialogs/Options/buttonGroup/IsMovable").GetComponent<UIImageButton>().isPressed);
        Assert.Equal(40f, GlobalConfigs.RotateSpeedX);
        Assert.False(GameOptions.IsMovable);
    }

    [Fact]
    public void AControlMovedOnTheLayoutBoardKeepsItsPlaceThroughARestartUntilReset()
    {
        EnterMainUI();
        OpenLayout();
        GameObject trigger = Find("Modals/Layout/board/Trigger");
        Vector3 start = trigger.transform.localPosition;
        // screen pixels of the 720-high screen, 768 units of the UI high
        Assert.True(UICamera.Drag(trigger, new Vector2(-90f, 45f)));
        Vector3 moved = trigger.transform.localPosition;
        Assert.Equal(start.x - 96f, moved.x, 3);
        Assert.Equal(start.y + 48f, moved.y, 3);
        // the second jump shows only when its option is on
        Assert.False(Find("Modals/Layout/board/Jump2").activeSelf);
        DialogMgr.Hide();
        ModalMgr.Hide((BaseModal)null);
        TickUntil(() => ModalMgr.IsEmpty);

        Restart();
        OpenLayout();
        trigger = Find("Modals/Layout/board/Trigger");
        Assert.Equal(moved.x, trigger.transform.localPosition.x, 3);
        Assert.Equal(moved.y, trigger.transform.localPosition.y, 3);

        Assert.True(UICamera.Click(Find("Modals/Layout/reset")));
        Assert.Equal(start, trigger.transform.localPosition);
    }

    [Fact]
    public void TheBackKeyClosesTheDialogThenTheModalThenTheFormThenGoesBackButNotPastTheDisconnectNotice()
    {
        EnterMainUI();
        new GameObject("ThreadSyncher").AddComponent<ThreadSyncher>();
        Open("TalentWindow");
        ModalMgr.Load("ConfirmBox");
        DialogMgr.Load("Options");
        FormMgr.Load("SlotForm");
        Ticks(2);

        Back();
        Assert.Null(DialogMgr.currentDialog);
        Assert.Equal("ConfirmBox", ModalMgr.currentDialog.name);
        Back();
        Assert.True(ModalMgr.currentDialog == null);
        Assert.Equal("SlotForm", FormMgr.Current.name);
        Back();
        Assert.Null(FormMgr.Current);
        Assert.Equal("TalentWindow", WindowMgr.current.name);
        Back();
        Assert.Equal("MainWindow", WindowMgr.current.name);

        ModalMgr.Load("Disconnect");
        Ticks(20);
        Back();
        Assert.Equal("Disconnect", ModalMgr.currentDialog.name);
    }
}
