/*
 * List item that renders at once: ForceRender looks up the item by id and shows its sketch sprite
 * pixel-perfect, Render just calls it, and RenderTask yields nothing.
 */
using System.Collections;
using client.data;
using com.syvanex.data;
public class SwitchGunListItem:BaseListItem<Item>
{
	public UISprite weapon;

	public override void ForceRender()
	{
		Item data=GameData.instance.getItem(this.data.id);
		// load modef sprite
		weapon.spriteName=data.sketchSprite;
		weapon.MakePixelPerfect();
		
		NGUITools.SetActive(this.weapon.gameObject,true);
	}


	public override UnityEngine.Coroutine Render(UnityEngine.MonoBehaviour coMgr)
	{
		this.ForceRender();
		return null;
	}


	protected sealed override IEnumerator RenderTask ()
	{
		yield break;
	}
}
