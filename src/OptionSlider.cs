using System.Reflection;
using UnityEngine;

/// <summary>
/// A slider of the options (the options dialog's slider group, the battle's settings tab) for the
/// GlobalConfigs value named by setting: the slider's 0 to 1 stands for 0 to max. It shows the
/// saved value each time it is shown and saves each change; the music playing follows at once.
/// </summary>
public class OptionSlider : MonoBehaviour
{
    public string setting = "Music";
    public float max = 1f;

    private UISlider slider;
    private PropertyInfo property;
    private bool showing;

    public void Awake()
    {
        slider = GetComponent<UISlider>();
        property = typeof(GlobalConfigs).GetProperty(setting);
        slider.onValueChange += OnValueChange;
    }

    public void OnEnable()
    {
        showing = true;
        slider.sliderValue = (float)property.GetValue(null, null) / max;
        showing = false;
    }

    private void OnValueChange(float value)
    {
        if (showing)
            return;
        property.SetValue(null, value * max, null);
        if (setting == "Music")
            AudioManager.MusicVolume = GlobalConfigs.Music;
    }
}
