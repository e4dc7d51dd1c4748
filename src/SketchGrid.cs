/*
 * Fills a grid cell with an item's sketch sprite, type, name and star text, or blanks them all
 * when the item id is unknown. Optional labels that are not assigned are skipped.
 */
using com.syvanex.data;
using UnityEngine;

public class SketchGrid : MonoBehaviour
{
	public UISprite sketch;
	public UILabel sName;
	public UISprite bg;
	public UILabel sketchType;
	public UILabel star;

	public void SetDetail(int itemid, bool pressed, bool bgUpdate = true)
	{
		Item item = GameData.instance.getItem(itemid);

		if (item != null)
		{
			sketch.gameObject.SetActive(true);
            sketch.spriteName = item.sketchSprite;
			// 属性
			if (sketchType != null)
			{
	            sketchType.text = item.sketchType;
			}
			// 名称
			if (sName != null)
			{
				sName.text = item.name;
			}
			// 星级
			if (star != null)
			{
				// The star text is text pool entry 324 formatted with the item's star value.
				star.text = TextPool.Get (324, item.star);
			}
			sketch.MakePixelPerfect();
		}
		else
		{
			sketch.gameObject.SetActive(false);
			if (sketchType != null)
			{
				sketchType.text = string.Empty;
			}
			if (sName != null)
			{
				sName.text = string.Empty;
			}
			if (star != null)
			{
				star.text = string.Empty;
			}
		}

	    // With bgUpdate false the background keeps its current look, so the item can change
	    // without touching the pressed state.
	    if (bgUpdate)
	    {
            // 按下闪烁
	        if (bg != null)
	        {
	            bg.spriteName = pressed ? "BTN_ChangeWeapon_Pressed" : "BTN_ChangeWeapon";
	            // Pressed cells get full white; unpressed cells get the half-transparent tint.
	            bg.color = pressed ? Color.white : Colors.HalfTransparent;
	        }
	    }
	}
}
