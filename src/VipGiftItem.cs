/*
 * List row for one VIPGift showing its icon, VIP level, title, info and gem price. The buy button
 * is enabled according to ActivityManager.CanBuyVipGift. Clicking buys the gift only if
 * UserManager.CanBuy accepts it, and while the row is enabled it re-checks the button whenever an
 * obtain event names its own gift.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.data;

public class VipGiftItem : BaseListItem<VIPGift> {

	public UISprite icon;
	
	public VipLevel vip;
	
	public UILabel title;
	public UILabel desc;
	public UILabel prize;
	
	public UIButton buy;

	public override void Awake() {
		
		UIEventListener.Get(buy.gameObject).onClick += OnBuy;
		
	}

	protected override IEnumerator RenderTask() {
		
		yield return 0;

		icon.spriteName = data.pic.ToString(CultureInfo.InvariantCulture);

		vip.SetLevel(data.vipLevel, false, false);

		title.text = data.title;
		desc.text = data.info;
		prize.text = data.gem.ToString(CultureInfo.InvariantCulture);
		
		buy.isEnabled = ActivityManager.CanBuyVipGift(data);
		
	}
	
	private void OnBuy(GameObject go) {
		
		if(UserManager.CanBuy(data)) {
			
			ActivityManager.BuyVipGift(data.id);
			
		}

	}
	
	public void OnEnable() {
		ActivityManager.VipGiftObtain += OnVipGiftObtain;
	}
	
	public void OnDisable() {
		ActivityManager.VipGiftObtain -= OnVipGiftObtain;
	}
	
	private void OnVipGiftObtain(int giftid) {
		
		// Obtain events for other gifts are ignored.
		if(giftid == data.id) {
			
			buy.isEnabled = ActivityManager.CanBuyVipGift(data);
			
		}
		
	}

}
