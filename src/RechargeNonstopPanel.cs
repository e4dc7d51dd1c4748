/*
 * RechargeNonstopDlg hides itself when the panel's check button is clicked. RechargeNonstopPanel
 * shows a consecutive-recharge event: the prize from present item 3, the time left, a status text
 * and one marker per completed day. Static Set stores the day count and remaining seconds along
 * with the moment they arrived, so that the time since then can be subtracted on render.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class RechargeNonstopDlg : Dialog {

	private RechargeNonstopPanel panel;
	
	public override void Awake() {
		panel = gameObject.GetComponent<RechargeNonstopPanel>();
		
		UIEventListener.Get(panel.check.gameObject).onClick += OnCheck;
	}
	
	private void OnCheck(UnityEngine.GameObject go) {
		DialogMgr.Hide(this);
	}
	
}

public class RechargeNonstopPanel : UnityEngine.MonoBehaviour {
	public const int PresentItem_ID = 3;
	
	public const int Day_Success = 3;
	
	public static int RechargeDays;
	
	public static int RemainTime;
	/// <summary>
	/// Local time of the last Set call, used to age RemainTime.
	/// </summary>
	private static System.DateTime revcTime;
	
	public UILabel title;
	public UITexture prizeIcon;
	public UILabel prizeName;
		
	public UnityEngine.GameObject day1;
	public UnityEngine.GameObject day2;
	public UnityEngine.GameObject day3;
		
	public UILabel leftTime;
	
	public UILabel desc;
	public UnityEngine.GameObject check;
	
	public static void Set(int days, int time) {
		RechargeDays = days;
		RemainTime = time;
		revcTime = System.DateTime.Now;
	}
	
	public void OnEnable() {
		title.text = TextPool.Get(420);
		StartCoroutine(RenderTask());
	}
	
	private IEnumerator RenderTask() {
		
		// Waits one frame before reading game data.
		yield return 0;
		
		PresentItem present = GameData.instance.GetPresentItem(PresentItem_ID);
		Item item = GameData.instance.getItem(present.itemId);
		string iconPath = GameData.instance.GetIconPath(item);
		AssetLoader loader = WindowMgr.current.loader;
		
		yield return loader.Load(iconPath, true);
		
		prizeIcon.mainTexture = AssetLoader.getResource<Texture2D>(iconPath);
		prizeName.text = TextPool.Get(417, item.name);
		
		// Example: RemainTime 600 received 100 seconds ago gives 500.
		int timeSecond = RemainTime - (int)(System.DateTime.Now - revcTime).TotalSeconds;
		
		if(timeSecond < 0) {
			//overtime
			leftTime.text = TextPool.Get(421);
		}
		else {
			leftTime.text = TextPool.Get(415, ActivityManager.FormatRemaineTime(timeSecond));
		}
		leftTime.gameObject.SetActive(timeSecond > 0);
		
		// Days are clamped to 0..3; RechargeDays 5 counts as 3, so daysLeft is 0 and the success
		// text appears.
		int daysSucc = Mathf.Clamp(RechargeDays, 0, Day_Success);
		// Overrides the previous line, so leftTime is visible whenever fewer than 3 days are done,
		// even after time runs out; the failed branch below hides it again.
		leftTime.gameObject.SetActive(daysSucc < Day_Success);
		
		// desc may be unassigned, and then no status text is written.
		if(desc != null) {
			int daysLeft = Day_Success - daysSucc;
			if(daysLeft <= 0) {
				//success!
				desc.text = TextPool.Get(419);
			}
			else {
				if(timeSecond > 0) {
					//normal
					desc.text = TextPool.Get(418, daysSucc, daysLeft);
				}
				else {
					//failed
					desc.text = TextPool.Get(449);
					leftTime.gameObject.SetActive(false);
				}
			}
		}
		
		
		// Example: two completed days show day1 and day2 and hide day3.
		day1.SetActive(daysSucc > 0);
		day2.SetActive(daysSucc > 1);
		day3.SetActive(daysSucc > 2);
		
	}
	
	
	
}
