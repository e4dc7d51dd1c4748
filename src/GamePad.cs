using UnityEngine;

/// <summary>
/// The game's wrapper over a connected game pad: its buttons come in as joystick buttons, the
/// sticks as input axes.
/// </summary>
public static class GamePad
{
    public enum Button
    {
        A,
        B,
        X,
        Y,
        L1,
        R1,
        L2,
        R2,
        Start,
        Up,
        Down,
        Left,
        Right
    }

    private static readonly KeyCode[] keys =
    {
        KeyCode.JoystickButton0, KeyCode.JoystickButton1, KeyCode.JoystickButton2, KeyCode.JoystickButton3,
        KeyCode.JoystickButton4, KeyCode.JoystickButton5, KeyCode.JoystickButton6, KeyCode.JoystickButton7,
        KeyCode.JoystickButton9, KeyCode.JoystickButton12, KeyCode.JoystickButton13, KeyCode.JoystickButton14,
        KeyCode.JoystickButton15
    };

    private static readonly GamepadState state = new GamepadState();

    /// <summary>
    /// True when a pad is connected.
    /// </summary>
    public static bool Init()
    {
        foreach (string name in Input.GetJoystickNames())
        {
            if (!string.IsNullOrEmpty(name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The pad as it is this frame; the same object is refilled on each call.
    /// </summary>
    public static GamepadState GetState()
    {
        state.L1 = Input.GetKey(keys[(int)Button.L1]);
        state.R1 = Input.GetKey(keys[(int)Button.R1]);
        state.L2 = Input.GetKey(keys[(int)Button.L2]);
        state.R2 = Input.GetKey(keys[(int)Button.R2]);
        state.LeftAxis = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        state.RightAxis = new Vector2(Input.GetAxis("RightHorizontal"), Input.GetAxis("RightVertical"));
        return state;
    }

    public static bool GetButtonDown(Button button)
    {
        return Input.GetKeyDown(keys[(int)button]);
    }

    public static bool GetButtonUp(Button button)
    {
        return Input.GetKeyUp(keys[(int)button]);
    }
}
