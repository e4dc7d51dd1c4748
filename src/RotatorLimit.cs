/*
 * Gives pitch and yaw bounds of ±45 and ±60 in RangeMode, or ±90 and ±180 otherwise, and clamps
 * angles into them.
 */
using UnityEngine;

public sealed class RotatorLimit
{
    public static float PitchLower
    {
        get
        {
            return Status.mode == "RangeMode" ? -45 : -90;
        }
    }
    public static float PitchUpper
    {
        get
        {
            return Status.mode == "RangeMode" ? 45 : 90;
        }
    }

    public static float YawLower
    {
        get
        {
            return Status.mode == "RangeMode" ? -60 : -180;
        }
    }
    public static float YawUpper
    {
        get
        {
            return Status.mode == "RangeMode" ? 60 : 180;
        }
    }

    public static float ClampPitch(float pitch)
    {
        return Mathf.Clamp(pitch, PitchLower, PitchUpper);
    }

    public static float ClampYaw(float yaw)
    {
        // Wraps yaw by one turn, so 350 becomes -10 instead of being clamped to 60 in RangeMode.
        if (yaw > 180) yaw -= 360;
        if (yaw < -180) yaw += 360;

        return Mathf.Clamp(yaw, YawLower, YawUpper);
    }
}
