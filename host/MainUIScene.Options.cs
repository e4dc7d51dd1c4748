using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The options' parts in the MainUI scene: the sliders and on/off buttons of the options dialog,
/// and the control layout modal's board with one movable, zoomable element for each control.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// The GlobalConfigs values the options' sliders set, with the value each slider's end stands for.
    /// </summary>
    static readonly string[] optionSliders = { "Music", "Audio", "RotateSpeedX", "RotateSpeedY" };
    static readonly float[] optionMaxima = { 1f, 1f, 100f, 100f };

    /// <summary>
    /// The GameOptions values the options' on/off buttons switch.
    /// </summary>
    static readonly string[] optionToggles = { "VoiceOn", "IsMovable", "IsSwitch", "IsJumpTwins", "IsGrenade", "IsFlash" };

    /// <summary>
    /// Fills the options' slider group and button group, each control named by its setting.
    /// </summary>
    public static void OptionGroups(GameObject sliders, GameObject buttons)
    {
        for (int i = 0; i < optionSliders.Length; i++)
        {
            var go = Child(sliders, optionSliders[i], true);
            go.AddComponent<BoxCollider>();
            go.AddComponent<UISlider>();
            var slider = go.AddComponent<OptionSlider>();
            slider.setting = optionSliders[i];
            slider.max = optionMaxima[i];
        }
        foreach (string setting in optionToggles)
        {
            Button(buttons, setting);
            buttons.transform.Find(setting).gameObject.AddComponent<OptionToggle>().setting = setting;
        }
    }

    static void FurnishOptions(OptionsDialog options)
    {
        options.sliderGroup = Child(options.gameObject, "sliderGroup", true);
        options.buttonGroup = Child(options.gameObject, "buttonGroup", true);
        OptionGroups(options.sliderGroup, options.buttonGroup);
    }

    /// <summary>
    /// The board of the layout modal: an element for each control, named by its title.
    /// </summary>
    static void FurnishLayout(LayoutModal layout)
    {
        layout.board = Child(layout.gameObject, "board", true).AddComponent<LBoard>();
        var titles = (LTitle[])Enum.GetValues(typeof(LTitle));
        layout.board.elements = new LElement[titles.Length];
        for (int i = 0; i < titles.Length; i++)
        {
            var go = Child(layout.board.gameObject, titles[i].ToString(), true);
            go.AddComponent<BoxCollider>();
            // the element first: it hands its title to the mover and the zoom as it wakes
            var element = go.AddComponent<LElement>();
            element.title = titles[i];
            go.AddComponent<LMove>();
            go.AddComponent<LZoom>();
            layout.board.elements[i] = element;
        }
    }
}
