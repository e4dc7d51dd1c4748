/*
 * Holds shared UI colors for sides, ammo, transparency and other states. Small helpers pick a side
 * color, darken a color, paint every NGUI widget under an object, and wrap text in an NGUI color
 * tag. Every color is set once in the static constructor and is read-only afterwards.
 */
using UnityEngine;

public sealed class Colors
{
    /// <summary>
    /// Side 1 maps to Alliance; side 2 and any other value, including 0 or negatives, fall back to
    /// Rebel.
    /// </summary>
    public static Color GetSideColor(int side)
    {
        int num = side;
        switch (num)
        {
        case 1:
            return Colors.Alliance;
        case 2:
            return Colors.Rebel;
        default:
            return Colors.Rebel;
        }
    }

    /// <summary>
    /// Channels are 0–1 floats; Tran and FullTransparent both have alpha 0 and differ only in RGB.
    /// </summary>
    static Colors()
    {
        Colors.Hero = new Color(1f, 0.8627451f, 0f);
        Colors.AmmoNormal = Color.white;
        Colors.AmmoCart = new Color(0.19215687f, 0.25490198f, 0.90588236f);
        Colors.Alliance = new Color(0f, 0.7058824f, 0.7607843f);
        Colors.Rebel = Color.red;
        Colors.Trophy = new Color(0.043137256f, 0.5647059f, 1f);
        Colors.FullTransparent = new Color(1f, 1f, 1f, 0f);
        Colors.HalfTransparent = new Color(1f, 1f, 1f, 0.8f);
        Colors.NoneTransparent = new Color(1f, 1f, 1f, 1f);
        Colors.Safety = new Color(0f, 1f, 0f, 0.2509804f);
        Colors.Danger = new Color(1f, 0f, 0f, 0.5f);
        Colors.Green = new Color(0f, 0.74509805f, 0.3137255f);
        Colors.Red = new Color(0.92941177f, 0.13725491f, 0.13333334f);
        Colors.VIPExtra = new Color(0f, 0f, 1f);
        Colors.Yellow = new Color(1f, 0.86f, 0f);
        Colors.Ash = new Color(0.75f, 0.75f, 0.75f);
        Colors.Mask = new Color(0f, 0f, 0f, 0.375f);
        Colors.Tran = new Color(0f, 0f, 0f, 0f);
        Colors.Human = new Color(0.9411765f, 0.627451f, 0.0627451f);
        Colors.Zombie = new Color(0.3137255f, 0.8627451f, 0f);
    }

    public static readonly Color Hero;
    public static readonly Color AmmoNormal;
    public static readonly Color AmmoCart;
    public static readonly Color Alliance;
    public static readonly Color Rebel;
    public static readonly Color Trophy;
    public static readonly Color FullTransparent;
    public static readonly Color HalfTransparent;
    public static readonly Color NoneTransparent;
    public static readonly Color Safety;
    public static readonly Color Danger;
    public static readonly Color Green;
    public static readonly Color Red;
    public static readonly Color VIPExtra;
    public static readonly Color Yellow;
    public static readonly Color Ash;
    public static readonly Color Mask;
    public static readonly Color Tran;
    public static readonly Color Human;
    public static readonly Color Zombie;
    /// <summary>
    /// Multiplies all four channels by 0.5 when gray is true, then restores the source alpha unless
    /// inAlpha is set; e.g. (1, 0.8, 0.2, 1) with gray gives (0.5, 0.4, 0.1, 1), or alpha 0.5 when
    /// inAlpha is true.
    /// </summary>
    public static Color Gray(Color src, bool gray, bool inAlpha = false)
    {
        Color result = src * ((!gray) ? 1f : 0.5f);
        if (!inAlpha)
        {
            result.a = src.a;
        }
        return result;
    }

    public static void Brush(GameObject go, Color color)
    {
        // GetComponentsInChildren includes the object itself, so its own widget is recolored too;
        // this overload skips inactive children.
        UIWidget[] componentsInChildren = go.GetComponentsInChildren<UIWidget>();
        UIWidget[] array = componentsInChildren;
        for (int i = 0; i < array.Length; i++)
        {
            UIWidget uIWidget = array[i];
            uIWidget.color = color;
        }
    }

    /// <summary>
    /// Any nonzero monthcard picks the first tag, and zero picks the second; the trailing [-]
    /// closes the color so the text after it keeps its own.
    /// </summary>
    public static string Member(string content, int monthcard)
    {
        return string.Format((monthcard != 0) ? "[ff2020]{0}[-]" : "[ffffff]{0}[-]", content);
    }
}
