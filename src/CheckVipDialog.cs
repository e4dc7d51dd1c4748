/*
 * Shows the gold and exp income, level number, gift-pack panel and background art for one VIP
 * level at a time. OnEnable starts at the player's current level. The prev and next buttons ask
 * Refresh for the neighbouring level and move vipLevel only when Refresh accepts it; Restrict then
 * re-enables the arrows. Refresh fills the labels and starts the Vip coroutine, which picks the
 * pack or no-pack panel and loads the background asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.data;

public class CheckVipDialog : Dialog {
	
	public UITexture background;
	public GameObject buy;
	public GameObject close;
	public GameObject prev;
	public GameObject next;
	
	//Gift Panel
	public UILabel goldIncome;
	public UILabel expIncome;
	public UILabel level;
	
	//NoGift Panel
	public UILabel goldIncomeNoPack;
	public UILabel expIncomeNoPack;
	
	public GameObject panelWithPack;
	public GameObject panelNoPack;
	public UIButton packBuy;
	public UISprite packIcon;
	public GameObject packOwned;

	/// <summary>
	/// Level currently displayed, which can differ from the player's own level; it changes only
	/// after Refresh succeeds.
	/// </summary>
	private int vipLevel;

	public override void Awake() {
		
		UIEventListener.Get(buy).onClick += OnBuy;
		UIEventListener.Get(close).onClick += OnClose;
		UIEventListener.Get(prev).onClick += OnPrev;
		UIEventListener.Get(next).onClick += OnNext;
		
		UIEventListener.Get(packBuy.gameObject).onClick += OnPackBuy;
		
	}
	
	public override void OnEnable() {
		
		base.OnEnable();
		
		vipLevel = RechargeData.vipLevelCurrent;
		
		Refresh(vipLevel);
		
		Restrict();
		
	}

	public override void OnDisable() {
		
		base.OnDisable();
		
		// Drops the background reference, so the next enable shows art only after Vip reloads it.
		background.mainTexture = null;
				
	}

	private void OnBuy(GameObject go) {
		
		DialogMgr.Hide(this);
		
		RechargeManager.GoRecharge(false);
		
	}
	
	private void OnClose(GameObject go) {
		
		DialogMgr.Hide(this);
		
	}

	private void OnPrev(GameObject go) {
		
		// Refresh runs before the decrement, so a rejected level leaves both vipLevel and the
		// arrows unchanged.
		if(Refresh(vipLevel - 1)) {
			
			vipLevel--;
			
			Restrict();
			
		}
		
	}
	
	private void OnNext(GameObject go) {
		
		if(Refresh(vipLevel + 1)) {
			
			vipLevel++;
			
			Restrict();
			
		}
		
	}
	
	private void OnPackBuy(GameObject go) {
		
		ModalMgr.Load("VipPackList");
		
	}
	
	private void Restrict() {
		
		// Level range is fixed here at 0 to 25: at 0 prev is disabled, at 25 next is disabled,
		// whatever GameData holds.
		prev.GetComponent<UIImageButton>().isEnabled = vipLevel > 0;
		
		next.GetComponent<UIImageButton>().isEnabled = vipLevel < 25;
		
	}
	
	private bool Refresh(int lvl) {
		
		VIP vip = GameData.instance.GetVip(lvl);

		if (vip != null) {

			// A level gated above the player's current level is not shown; the notice gets the
			// required level and the requested one, and returning false keeps the old level on
			// screen.
			if(vip.vipShow > RechargeData.vipLevelCurrent) {

				Callboard.Show(527, vip.vipShow, lvl);
				return false;
				
			}

			goldIncome.text = goldIncomeNoPack.text = TextPool.Get(341, vip.gold);
			expIncome.text = expIncomeNoPack.text = TextPool.Get(342, vip.exp);
			level.text = lvl.ToString(CultureInfo.InvariantCulture);
				
			StartCoroutine(Vip(vip));
				

			return true;
				
		} else if (lvl == 0) {
			goldIncome.text = goldIncomeNoPack.text = TextPool.Get(341, 0);
			expIncome.text = expIncomeNoPack.text = TextPool.Get(342, 0);
			level.text = lvl.ToString(CultureInfo.InvariantCulture);
			
			StartCoroutine(Vip(null));
			
			return true;
			
		}
		
		// Any other level without data is rejected.
		return false;
		
	}

	private IEnumerator Vip(VIP vip) {
		
		string name = string.Empty;
		
		if (vip != null) {

			name = GameData.instance.GetVipPath(vip);
			
			VIPGift gift = GameData.instance.GetVipGift(vip.vipGift);
			
			if(gift != null) {
				
				panelNoPack.SetActive(false);
				
				panelWithPack.SetActive(true);
				
				packIcon.spriteName = gift.pic;
				
				// The owned marker reflects whether ActivityManager reports the gift as already
				// held.
				packOwned.SetActive(ActivityManager.HasVipGift(gift));
				
			} else {
				
				panelNoPack.SetActive(true);
				
				panelWithPack.SetActive(false);
				
			}
			
		} else {
			
			name = GameData.instance.GetVipPath(0);
			
			panelNoPack.SetActive(true);
			
			panelWithPack.SetActive(false);
			
		}
			

		AssetLoader loader = WindowMgr.current.loader;
		// The texture is read from the loader's resources only after this load finishes.
		yield return loader.Load(name, true);
			

		background.mainTexture = AssetLoader.getResource<Texture2D>(name);

	}
}
