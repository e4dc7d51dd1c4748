using System.Reflection;
using UnityEngine;

/// <summary>
/// An on/off button of the options (the options dialog's button group, the battle's settings tab)
/// for the GameOptions value named by setting: pressed while on. It shows the saved value each time
/// it is shown, and a tap switches and saves it.
/// </summary>
public class OptionToggle : MonoBehaviour
{
    public string setting = "VoiceOn";

    private UIImageButton button;
    private PropertyInfo property;

    public void Awake()
    {
        button = GetComponent<UIImageButton>();
        property = typeof(GameOptions).GetProperty(setting);
        UIEventListener.Get(gameObject).onClick += OnTapped;
    }

    public void OnEnable()
    {
        button.isPressed = (bool)property.GetValue(null, null);
    }

    private void OnTapped(GameObject go)
    {
        bool on = !(bool)property.GetValue(null, null);
        property.SetValue(null, on, null);
        button.isPressed = on;
    }
}
