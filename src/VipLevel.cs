using UnityEngine;

/// <summary>
/// The VIP badge of a player: one sprite per level, named "VIP" + level.
/// </summary>
public class VipLevel : MonoBehaviour
{
    public UISprite vipLevel;

    /// <summary>
    /// Shows the badge of level; pixelPerfect sizes the sprite to its image, and hideWhenNone hides
    /// the badge of a player without VIP (level 0).
    /// </summary>
    public void SetLevel(int level, bool pixelPerfect, bool hideWhenNone)
    {
        bool visible = !(hideWhenNone && level <= 0);
        NGUITools.SetActive(gameObject, visible);
        if (!visible)
            return;

        vipLevel.spriteName = "VIP" + level;
        if (pixelPerfect)
            vipLevel.MakePixelPerfect();
    }
}
