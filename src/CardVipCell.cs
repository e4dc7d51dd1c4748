/*
 * Fills a VIP card cell from a Card. The icon and the day count come from ActivityManager by card
 * id.
 */
using UnityEngine;
using com.syvanex.data;

public class CardVipCell : MonoBehaviour {

	public UISprite icon;
	public UILabel addName;
	public UILabel addTip;
	public UILabel honorTip;

	public void SetInfo(com.syvanex.data.Card card){
		icon.spriteName = ActivityManager.GetCardIcon(card.id);
		addName.text = card.name;
		var days = ActivityManager.GetCardDays(card.id);
		addTip.text = TextPool.Get(390, card.addExp, days, card.addGold, days);
		// honorTip is optional; cells without it skip the honor text.
		if (honorTip != null) {
			honorTip.text = card.honorTip;
		}
	}
}
