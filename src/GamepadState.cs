/*
 * Plain holder for one gamepad snapshot: four shoulder buttons and two analog stick vectors.
 */
using UnityEngine;

public class GamepadState
{
    public bool L1;
    public bool R1;
    public bool L2;
    public bool R2;
    public Vector2 LeftAxis;
    public Vector2 RightAxis;

    public GamepadState()
    {
        LeftAxis = Vector2.zero;
        RightAxis = Vector2.zero;
    }
}
