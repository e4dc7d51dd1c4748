/*
 * Renders a RewardMoney entry as an icon and count through GameData.SetIconPrice, one frame after
 * rendering starts. The manager is a plain list of these items.
 */
using UnityEngine;
using System.Collections;

public class OnlinePrizeItem : BaseListItem<RewardMoney>
{
	public UISprite icon;
	public UILabel count;

	protected override IEnumerator RenderTask ()
	{
		yield return 0;
		GameData.SetIconPrice (icon, count
		                       , data.gem , data.honor
		                       , data.gold , data.exp, data.point);
	}
}

public class OnlinePrizeItemMgr : ListComponent<RewardMoney>
{
}
