/*
 * Returns a GUI rectangle sized to the current screen for a RectType: the whole screen, the left
 * or right half, the quarter at the origin for leftBottom, or, for any other value, the quarter
 * below that one, starting at half height.
 */
using UnityEngine;

public static class ScreenAligner
{
    public static Rect GetScreeenRect(RectType type)
    {

        switch (type)
        {
            case RectType.wholeScreen:
                return new Rect(0, 0, Screen.width, Screen.height);
            case RectType.leftHalf:
                return new Rect(0, 0, Screen.width / 2.0f, Screen.height);
            case RectType.rightHalf:
                return new Rect(Screen.width / 2.0f, 0, Screen.width / 2.0f, Screen.height);
            case RectType.leftBottom:
                return new Rect(0, 0, Screen.width / 2.0f, Screen.height / 2.0f);
            default:
                return new Rect(0, Screen.height / 2.0f, Screen.width / 2.0f, Screen.height / 2.0f);
        }
    }

}
