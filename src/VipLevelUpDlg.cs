/*
 * Shown after a VIP level-up. It displays the previous and new levels, the accumulated value, the
 * new level's gold and exp bonuses, and a note when that level has a gift pack. The two effects
 * are attached 0.1 seconds after enable and detached on disable. Check clears the dialog queue and
 * opens CheckVip.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.data;

public class VipLevelUpDlg : Dialog {

	public GameObject confirm;
	public GameObject check;

	public UILabel levelBefore;
	public UILabel levelAfter;
	public UILabel money;
	
	public UILabel goldIncome;
	public UILabel expIncome;
	
	public EffectCharger effectArrow;
	public EffectCharger effectExcited;
	
	public UILabel vipPack;

	public override void Awake() {

		UIEventListener.Get(confirm).onClick += OnConfirm;
		UIEventListener.Get(check).onClick += OnCheck;

		// Both effects are set to normalized once here, before any Attach.
		effectArrow.normlized = effectExcited.normlized = true;
		
		vipPack.text = TextPool.Get(597);
		vipPack.gameObject.SetActive(false);
		
	}
	
	public override void OnEnable() {
		
		base.OnEnable();

		levelAfter.text = RechargeData.vipLevelCurrent.ToString(CultureInfo.InvariantCulture);
		levelBefore.text = RechargeData.vipLevelPrevious.ToString(CultureInfo.InvariantCulture);
		money.text = RechargeData.accumulateValue.ToString(CultureInfo.InvariantCulture);
		
		VIP vip = GameData.instance.GetVip(RechargeData.vipLevelCurrent);
		
		if(vip != null) {
			
			goldIncome.text = string.Format("+{0}%", vip.gold);
			expIncome.text = string.Format("+{0}%", vip.exp);
			
			vipPack.gameObject.SetActive(GameData.instance.GetVipGift(vip.vipGift) != null);
			
		} else {
			
			// With no VIP row for the new level, both bonuses show +0% and the pack note stays
			// hidden.
			goldIncome.text = expIncome.text = "+0%";
			vipPack.gameObject.SetActive(false);
			
		}
		
		StartCoroutine(EffectTask());
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();

		effectArrow.Detach();
		effectExcited.Detach();
		
	}

	private void OnConfirm(GameObject go) {

		DialogMgr.Hide(this);
				
	}
	
	private void OnCheck(GameObject go) {
		
		// Dialogs waiting in the queue are dropped before CheckVip is loaded.
		DialogMgr.ClearQueue();
		
		DialogMgr.Load("CheckVip");
		
	}
	
	private IEnumerator EffectTask() {
		
		// Attach happens a short delay after enable rather than in the same frame.
		yield return new WaitForSeconds(0.1f);
		
		effectArrow.Attach();
		effectExcited.Attach();
		
	}
}
