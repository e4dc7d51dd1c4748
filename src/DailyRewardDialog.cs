/*
 * Shows the daily login reward calendar. Show(int, bool) stores the accumulated day count and
 * whether today's reward was claimed. Enabling the dialog subscribes to the reward result event
 * and starts a coroutine that preloads item icons and then renders every slot. The stored values
 * are read only after a 0.3 second wait, so Show(int, bool) must be called before that wait ends.
 * The button closes the dialog once today is claimed, and otherwise asks the server for the
 * reward.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;
using com.syvanex.data;
using UnityEngine;

public class DailyRewardDialog : Dialog {
	public DailyRewardItem[] dailyRewardItems;
	public UILabel btnLabel;
	public GameObject getPriceBtn;
	int accDay;
	bool isTodayRewarded;

	public GameObject waiting;
	bool rendering = false;
	
	public override void Awake ()
	{
		base.Awake ();
		UIEventListener.Get (getPriceBtn).onClick += onGetPrice;
	}

	public void Show (int accDay, bool isTodayRewarded)
	{
		this.accDay = accDay;
		this.isTodayRewarded = isTodayRewarded;
	}

	IEnumerator Show()
	{
		yield return new WaitForSeconds (0.3f);
		btnLabel.text = isTodayRewarded ? TextPool.Get (105) : TextPool.Get (106);
		
		List<LoginReward> loginReward = GameData.instance.loginReward;

		waiting.SetActive (true);
		rendering = true;
		// Icons are preloaded one slot at a time, and slots whose rewardItem is 0 or less skip
		// loading. loginReward is indexed by slot, so it needs at least as many entries as
		// dailyRewardItems.
		for (int i = 0; i < dailyRewardItems.Length; ++i) {
			if(loginReward[i].rewardItem > 0)
				yield return StartCoroutine (dailyRewardItems[i].Prepare (loginReward[i].rewardItem));
		}
		
		// Slots before rewardedCount are drawn as past claims, and the slot at rewardedCount is
		// today. With accDay 3 and today claimed, the count is 2: slots 0 and 1 are past, and slot
		// 2 is today, drawn as claimed. With today unclaimed, the count is 3 and slot 3 awaits the
		// claim.
		int rewardedCount = isTodayRewarded ? accDay - 1 : accDay;
		for (int i = 0; i < dailyRewardItems.Length; ++i) {
			dailyRewardItems [i].Render (loginReward[i],
			                             i < rewardedCount,
			                             i == rewardedCount,
			                             isTodayRewarded);
         }
		waiting.SetActive (false);
		rendering = false;
	}

	void onGetPrice(GameObject sender)
	{
		if (isTodayRewarded)
			DialogMgr.Hide (this);
		else
			GsServer.Instance.Send (new CsGetDailyReward ());
	}

	// Host Script Callbacks
	public override void OnEnable ()
	{
		base.OnEnable ();
		UserManager.dailyrewardGet += OnDailiRewardGet;
		StartCoroutine (Show ());
	}

	public override void onClose ()
	{
		DialogMgr.Hide (this);
	}

	public override void OnDisable ()
	{
		base.OnDisable ();
		UserManager.dailyrewardGet -= OnDailiRewardGet;
		// Disabling can cut the render coroutine short before it hides the waiting indicator, so
		// it is hidden here in that case.
		if (rendering)
			waiting.SetActive (false);
	}

	void OnDailiRewardGet (ScDailyRewardRet reward)
	{
		if (reward.successed == 1) {
			// With today unclaimed, accDay equals rewardedCount, so this marks the same slot that
			// was rendered as today's.
			dailyRewardItems [accDay].SetRewarded ();
			btnLabel.text = TextPool.Get (105);
			isTodayRewarded = true;
			TalkingDataGA.OnEvent("dailyReward",new Dictionary<string,object>{{"day",reward.accday}});
		}
	}
}
