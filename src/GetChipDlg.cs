/*
 * On enable, shows the newest entry in ActivityManager.mygifts: its VIP icon and description, plus
 * the VIP count and the gold and exp percentages before and after. Nothing changes when the list
 * is empty or the gift lookup returns null. Check opens MyVipDialog and close hides this dialog.
 */
using UnityEngine;
using com.syvanex.data;

public class GetChipDlg : Dialog {
	public UISprite chipSprite;
	public UILabel desc;
	public UILabel numBefore;
	public UILabel goldBefore;
	public UILabel expBefore;
	
	public UILabel numAfter;
	public UILabel goldAfter;
	public UILabel expAfter;
	
	public UIButton check;
	public UIButton close;
	
	public override void Awake ()
	{
		base.Awake ();
		UIEventListener.Get(check.gameObject).onClick += OnCheck;
		UIEventListener.Get(close.gameObject).onClick += OnClose;
	}
	
	public override void OnEnable ()
	{
		base.OnEnable ();
		var gifts = ActivityManager.mygifts;
		if (gifts.Count > 0) {
			var top = gifts[gifts.Count - 1];
			Gift gift = GameData.instance.GetGift(top);
			if (gift == null) {
				return;
			}
			chipSprite.spriteName = ActivityManager.VIPIcon(gift.vip);
			desc.text = TextPool.Get(337, gift.vip);
			// The before figures pass Count - 1 and the after figures pass Count, for example 3
			// and 4 when there are four gifts.
			Assign(VipAddition.From(gifts, gifts.Count - 1), numBefore, goldBefore, expBefore);
			Assign(VipAddition.From(gifts, gifts.Count), numAfter, goldAfter, expAfter);
		}
	}
	
	void Assign(VipAddition add, UILabel num, UILabel gold, UILabel exp){
		num.text = add.vips.ToString();
		gold.text = Formatter.ToPercent(add.golds);
		exp.text = Formatter.ToPercent(add.exps);
	}
	
	void OnCheck(GameObject go){
		DialogMgr.Load("MyVipDialog");
	}
	
	void OnClose(GameObject go){
		DialogMgr.Hide(this);
	}
	


}
