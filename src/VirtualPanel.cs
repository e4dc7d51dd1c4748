/*
 * Tracks touches on the grenade and flash button areas. Init copies the two rectangles from the
 * layout and clears state. On touch-down, Press tests the position against whichever buttons
 * Operations reports visible and raises the matching press handler with true; on touch-up it
 * raises false for the button that was pressed.
 */
using UnityEngine;
using System;
public class VirtualPanel
{
    static Rect RectGrenade;
    static Rect RectFlash;

    static bool pressGrenade;
    static bool pressFlash;

    public static void Init()
    {
        pressGrenade = false;
        pressFlash = false;
        // Rectangles are copied at Init, so a later layout change is not seen until Init runs
        // again.
        RectGrenade = LLayout.GrenadeRect;
        RectFlash = LLayout.FlashRect;
    }

    public static void Reset()
    {
        pressGrenade = false;
        pressFlash = false;
    }

    public static void Press(bool press, Vector2 pos)
    {
        if (press)
        {
            // A new touch clears any earlier press before testing.
            Reset();
            if (Operations.Instance == null)
                return;
            // Grenade is tested first, so where the two rectangles overlap the grenade wins.
            if (Operations.Instance.IsVisible("Grenade") && RectGrenade.Contains(pos))
            {
                pressGrenade = true;
                if (GameUIFacade.OnGrenadePress != null)
                {
                    GameUIFacade.OnGrenadePress(true);
                }
            }
            else if (Operations.Instance.IsVisible("Flash") && RectFlash.Contains(pos))
            {
                pressFlash = true;
                if (GameUIFacade.OnFlashPress != null)
                {
                    GameUIFacade.OnFlashPress(true);
                }
            }
        }
        else
        {
            // Only the button that received the press gets the release; a release with no press
            // just clears state.
            if (pressGrenade)
            {
                pressGrenade = false;
                if (GameUIFacade.OnGrenadePress != null)
                {
                    GameUIFacade.OnGrenadePress(false);
                }
            }
            else if (pressFlash)
            {
                pressFlash = false;
                if (GameUIFacade.OnFlashPress != null)
                {
                    GameUIFacade.OnFlashPress(false);
                }
            }
            else
            {
                Reset();
            }
        }
    }
}
