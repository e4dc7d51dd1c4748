/*
 * Looks up its slot entry by cardid on wake and sets the child Icon sprite from it, leaving the
 * sprite unchanged when no entry is found.
 */
using com.syvanex.data;
using UnityEngine;

public class SlotCell : MonoBehaviour
{
	public int cardid;

	private UISprite icon;

	public void Awake()
	{
		icon = transform.FindChild("Icon").GetComponent<UISprite>();
		SlotMachine slot = GameData.instance.GetSlot(cardid);
		if (slot != null) {
			icon.spriteName = slot.icon;
		}
	}
}
