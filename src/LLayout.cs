using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved layout of the battle controls, in the units of the 768-high UI root with the origin at
/// the screen centre. X and Y are kept relative to the anchored edges, so a control anchored left
/// keeps its distance to the left edge on every screen width. Unsaved values come from the
/// defaults below; the rects of the touch-tested controls are given in screen pixels.
/// </summary>
public static class LLayout
{
    private const int Top = 1 << 0;
    private const int Right = 1 << 1;
    private const int Bottom = 1 << 2;
    private const int Left = 1 << 3;

    private const float HalfHeight = 384f;

    private class Default
    {
        public int anchor;
        public float x;
        public float y;
        public float size;

        public Default(int anchor, float x, float y, float size)
        {
            this.anchor = anchor;
            this.x = x;
            this.y = y;
            this.size = size;
        }
    }

    private static readonly Dictionary<LTitle, Default> defaults = new Dictionary<LTitle, Default>
    {
        { LTitle.Rocker, new Default(Left | Bottom, 180f, 180f, 240f) },
        { LTitle.Pose, new Default(Left | Bottom, 400f, 80f, 110f) },
        { LTitle.Jump2, new Default(Left | Bottom, 400f, 210f, 110f) },
        { LTitle.Intro, new Default(Left | Top, 200f, -60f, 100f) },
        { LTitle.Trigger, new Default(Right | Bottom, -170f, 240f, 200f) },
        { LTitle.Jump, new Default(Right | Bottom, -80f, 80f, 110f) },
        { LTitle.Weapon, new Default(Right | Bottom, -380f, 70f, 120f) },
        { LTitle.Switch, new Default(Right | Bottom, -380f, 190f, 100f) },
        { LTitle.Sight, new Default(Right | Bottom, -70f, 420f, 100f) },
        { LTitle.Telescope, new Default(Right | Bottom, -180f, 420f, 100f) },
        { LTitle.Pick, new Default(Right | Bottom, -320f, 420f, 100f) },
        { LTitle.Reload, new Default(Right | Top, -250f, -190f, 100f) },
        { LTitle.Bullet, new Default(Right | Top, -360f, -190f, 100f) },
        { LTitle.Grenade, new Default(Right | Top, -80f, -280f, 100f) },
        { LTitle.Flash, new Default(Right | Top, -80f, -390f, 100f) },
    };

    /// <summary>
    /// Width of the UI root in its own units: 1024 on a 4:3 screen, about 1365 on 16:9.
    /// </summary>
    public static float Width
    {
        get { return Screen.width * (2f * HalfHeight) / Screen.height; }
    }

    private static string Key(LTitle title, LKey key)
    {
        return "Layout_" + title + "_" + key;
    }

    public static float GetFloat(LTitle title, LKey key)
    {
        Default d = defaults[title];
        float value = key == LKey.X ? d.x : key == LKey.Y ? d.y : key == LKey.Anchor ? d.anchor : 1f;
        return PlayerPrefs.GetFloat(Key(title, key), value);
    }

    public static int GetInt(LTitle title, LKey key)
    {
        return (int)GetFloat(title, key);
    }

    public static void SetFloat(LTitle title, LKey key, float value)
    {
        PlayerPrefs.SetFloat(Key(title, key), value);
    }

    /// <summary>
    /// Drops every saved value, so all controls go back to the defaults.
    /// </summary>
    public static void DeleteAll()
    {
        foreach (LTitle title in defaults.Keys)
        {
            foreach (LKey key in new[] { LKey.X, LKey.Y, LKey.Anchor, LKey.Scale })
            {
                PlayerPrefs.DeleteKey(Key(title, key));
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The control's centre in UI units from the screen centre; the inverse of LMove.Position.
    /// </summary>
    private static Vector2 Position(LTitle title)
    {
        float halfWidth = Width * 0.5f;
        int anchor = GetInt(title, LKey.Anchor);
        float x = GetFloat(title, LKey.X);
        float y = GetFloat(title, LKey.Y);
        if ((anchor & Left) != 0)
            x -= halfWidth;
        else if ((anchor & Right) != 0)
            x += halfWidth;
        if ((anchor & Top) != 0)
            y += HalfHeight;
        else if ((anchor & Bottom) != 0)
            y -= HalfHeight;
        return new Vector2(x, y);
    }

    /// <summary>
    /// Places and scales a control as saved; its depth (z) is kept.
    /// </summary>
    public static void Layout(Transform trans, LTitle title)
    {
        Vector2 position = Position(title);
        trans.localPosition = new Vector3(position.x, position.y, trans.localPosition.z);
        float scale = GetFloat(title, LKey.Scale);
        trans.localScale = new Vector3(scale, scale, 1f);
    }

    /// <summary>
    /// The square a control covers, in screen pixels as touches report them (origin bottom-left).
    /// </summary>
    private static Rect ScreenRect(LTitle title)
    {
        float pixels = Screen.height / (2f * HalfHeight);
        Vector2 centre = Position(title) * pixels + new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        float size = defaults[title].size * GetFloat(title, LKey.Scale) * pixels;
        return new Rect(centre.x - size * 0.5f, centre.y - size * 0.5f, size, size);
    }

    /// <summary>
    /// Width of the fire zone in screen pixels.
    /// </summary>
    public static float TriggerW
    {
        get { return TriggerRect.width; }
    }

    public static Rect TriggerRect
    {
        get { return ScreenRect(LTitle.Trigger); }
    }

    public static Rect PoseRect
    {
        get { return ScreenRect(LTitle.Pose); }
    }

    public static Rect GrenadeRect
    {
        get { return ScreenRect(LTitle.Grenade); }
    }

    public static Rect FlashRect
    {
        get { return ScreenRect(LTitle.Flash); }
    }
}
