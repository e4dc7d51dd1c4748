/*
 * Shows the current and next VIP levels and a progress bar toward the next one. The panel
 * refreshes on enable and on each VipCashChanged event while enabled. The check button opens the
 * CheckVip dialog.
 */
using com.syvanex.data;

public class VipLevelPanel : UnityEngine.MonoBehaviour {
	
	public VipLevel vipCurrent;
	public VipLevel vipNext;
	
	public UIButton check;
	
	public UISlider prog;
	public UILabel progLabel;

	public void Awake() {
		
		UIEventListener.Get(check.gameObject).onClick += OnCheck;
		
	}
	
	public void OnEnable() {
		
		Refresh();
		
		RechargeData.VipCashChanged += Refresh;
		
	}
	
	public void OnDisable() {
		
		RechargeData.VipCashChanged -= Refresh;
		
	}
	
	private void OnCheck(UnityEngine.GameObject go) {
		
		DialogMgr.Load("CheckVip");

	}

	private void Refresh() {
		
		int lvlC = RechargeData.vipLevelCurrent;
		int lvlN = RechargeData.vipLevelNext;
		
		vipCurrent.SetLevel(lvlC, true, false);
		vipNext.SetLevel(lvlN, true, false);
		// Equal levels mean there is no higher level: the bar is full and the next-level badge is
		// hidden.
		if(lvlN == lvlC) {
			prog.sliderValue = 1.0f;
			progLabel.text = TextPool.Get(426);
			vipNext.gameObject.SetActive(false);
		}
		else {
			vipNext.gameObject.SetActive(true);
			VIP vipC = GameData.instance.GetVip(lvlC);
			// A current level with no VIP row counts as a threshold of 0.
			int csum = vipC == null ? 0 : vipC.recharge;
			VIP vipN = GameData.instance.GetVip(lvlN);
			
			// Example: csum 100, next threshold 500 and accumulated 300 give 200 / 400 = 0.5, and
			// the label shows 200 remaining.
			prog.sliderValue = (float)(RechargeData.accumulateValue - csum) / (float)(vipN.recharge - csum);
			progLabel.text = TextPool.Get(427, vipN.recharge - RechargeData.accumulateValue);
		}
	}
	
}
