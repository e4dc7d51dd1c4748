/*
 * Drives the timed online reward and a preview of the daily login reward. OnRenderTask, when
 * active, refreshes the online reward countdown and, once daily info exists, the login reward
 * preview. The onOnlineRewardInfo and dailyrewardGet events rerun the same updates while the panel
 * is enabled. The claim button disables itself and sends CsGetOnlineReward. A particle effect on
 * the button plays when a reward is ready and is paused while a dimmer is up.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.user;
using com.syvanex.data;

public class OnlinePrizePanel : MonoBehaviour
{
	public UILabel prizeTime;
	public UIButton onlinePrize;
	public UIButton viewMore;
	public UILabel prizeLabel;
	public UILabel rewardLabel;

	public UISprite rewardIcon;
	public UILabel rewardCount;

	public GameObject iconsGo;
	public GameObject itemsGo;

	public UITexture itemTexture;
	public UILabel itemName;

	public UILabel expRewardCount;
	public UILabel goldRewardCount;
	public UILabel bloodGemRewardCount;

	public ParticleSystemController GetOnlineRewardParticleSystemController;
	public RechargeNonstopPanel panel;

	FlagHolder flagView;
	#region Init

	public void Awake ()
	{
		UIEventListener.Get (onlinePrize.gameObject).onClick += OnOnlinePrize;
		UIEventListener.Get (viewMore.gameObject).onClick += OnViewMorePrize;
		// The check button of the nonstop recharge panel opens the NonstopRecharge dialog.
		UIEventListener.Get (panel.check.gameObject).onClick += OnCheck;
		flagView = viewMore.GetComponent<FlagHolder> ();
	}

	public void OnEnable ()
	{
		BaseDimmer.dimmerShow += OnDimmerShow;

		UserManager.onOnlineRewardInfo += UpdateOnlinePrize;
		UserManager.dailyrewardGet += OnDailiRewardGet;
	}

	public void OnDisable ()
	{
		itemTexture.mainTexture = null;
		BaseDimmer.dimmerShow -= OnDimmerShow;
		if (GetOnlineRewardParticleSystemController != null)
		{
			GetOnlineRewardParticleSystemController.Stop ();
		}

		UserManager.onOnlineRewardInfo -= UpdateOnlinePrize;
		UserManager.dailyrewardGet -= OnDailiRewardGet;
	}

	public void OnRenderTask ()
	{
		// Unity cannot start coroutines on an inactive object, so the call is skipped when the
		// panel is hidden.
		if (gameObject.activeInHierarchy)
			StartCoroutine (RenderTask ());
	}

	#endregion

	#region Event

	void OnOnlinePrize (GameObject go)
	{
		// The button stays disabled until a later online reward info event enables it again.
		GetOnlineRewardParticleSystemController.Stop ();
		
		GetOnlineRewardParticleSystemController.gameObject.SetActive (false);
		onlinePrize.isEnabled = false;
		GsServer.Instance.Send (new CsGetOnlineReward ());
	}

	void OnViewMorePrize (GameObject go)
	{
		// The daily prizes dialog is queued only after daily reward info has arrived.
		if (UserManager.scDailyRewardInfo != null)
			DialogMgr.queueDialog ("DailyPrizes", false);
	}

	void OnCheck (GameObject go)
	{
		DialogMgr.Load ("NonstopRecharge");
	}

	void UpdateOnlinePrize ()
	{
		// The countdown is stopped by name, which works because it is started by the same name
		// below. A new update therefore replaces any running timer.
		StopCoroutine ("UpdateRefreshTime");

		// A negative next time leaves all three counts at zero and the button and timer label
		// unchanged.
		if (UserManager.nextOnlineRewardTime < 0)
		{
			bloodGemRewardCount.text = expRewardCount.text = goldRewardCount.text = "0";

		    return;
		}

		var onlineRewardGroupID = UserManager.nextOnlineRewardId;

		// update progress
		var reward = GameData.instance.GetOnlineReward (onlineRewardGroupID);

		// we can do this cuz it is not going to change for now
		bloodGemRewardCount.text = reward.bloodGem.ToString ();
		goldRewardCount.text = reward.gold.ToString ();
		expRewardCount.text = reward.exp.ToString ();

		// update time
		var time = UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup;
		if (time <= 0)
		{
			onlinePrize.isEnabled = true;
			prizeTime.text = "--:--";

            GetOnlineRewardParticleSystemController.gameObject.SetActive(true);

            GetOnlineRewardParticleSystemController.Play(onlinePrize.transform.position);
            // The effect is started, then paused at once if a UI dimmer is shown or the button is
            // inactive; OnDimmerShow can resume it later.
            if (UIDimmer.instance.isShowed)
            {
                GetOnlineRewardParticleSystemController.Pause();
            }
            else if (!onlinePrize.gameObject.activeInHierarchy)
            {
                GetOnlineRewardParticleSystemController.Pause();
            }
        }
		else
		{
			onlinePrize.isEnabled = false;
			StartCoroutine ("UpdateRefreshTime");
		}
	}

	void OnDailiRewardGet (ScDailyRewardRet reward)
	{
		// should update the UI
		if (UserManager.scDailyRewardInfo != null)
		{
			StartCoroutine(UpdateLoginReward());
		}
	}
    
	#endregion

	#region Render Task
	IEnumerator UpdateRefreshTime ()
	{
		// Remaining time is truncated to whole seconds and rechecked every half second, so the
		// label changes at least once per second.
		var remain = (int)(UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup);
		// update time
		while (remain > 0)
		{
			prizeTime.text = CalendarUtil.timeToString (remain);
			yield return new WaitForSeconds (0.5f);
			remain = (int)(UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup);
		}
		
		// Reaching zero mirrors the ready branch of UpdateOnlinePrize: the effect plays or pauses
		// under the same conditions and the button is enabled.
		GetOnlineRewardParticleSystemController.gameObject.SetActive(true);
		
		GetOnlineRewardParticleSystemController.Play(onlinePrize.transform.position);
		if (UIDimmer.instance.isShowed)
		{
			GetOnlineRewardParticleSystemController.Pause();
		}
		else if (!onlinePrize.gameObject.activeInHierarchy)
		{
			GetOnlineRewardParticleSystemController.Pause();
		}
		
		onlinePrize.isEnabled = true;
		prizeTime.text = "--:--";
	}

	IEnumerator RenderTask ()
	{
		// update online prize
		UpdateOnlinePrize ();

		if (UserManager.scDailyRewardInfo == null)
			yield break;

		StartCoroutine(UpdateLoginReward());
	}

	IEnumerator UpdateLoginReward ()
	{
		var info = UserManager.scDailyRewardInfo;
		var rwded = info.rewarded != 0;
		// The flag on the view-more button is raised while today's reward is unclaimed.
		FlagHolder.Changed (flagView, !rwded);
		prizeLabel.text = TextPool.Get (rwded ? 433 : 434);
		rewardLabel.text = TextPool.Get (rwded ? 372 : 371);

		// The reward list holds blocks of 30 per daily type: accday 5 with dailyType 1 gives index
		// 35. An index past the end resets to 0.
		int index = UserManager.scDailyRewardInfo.accday + GameData.dailyType * 30;
		var rwds = GameData.instance.loginReward;
		if (index >= rwds.Count)
		{
			index = 0;
		}

		// The clamp also lifts a negative index to 0.
		index = Mathf.Clamp (index, 0, rwds.Count - 1);

		var data = rwds[index];

		// For an item reward, the icon is loaded through the current window's loader before the
		// item view is shown. If the item is not found, both views keep their previous state.
		if (data.rewardItem > 0)
		{
			// item
			var item = GameData.instance.getItem (data.rewardItem);
			if (item != null)
			{
				var iconPath = GameData.instance.GetIconPath (item);
				var loader = WindowMgr.current.loader;
				yield return loader.Load (iconPath);

				itemsGo.SetActive (true);
				iconsGo.SetActive (false);

				itemTexture.mainTexture = AssetLoader.getResource<Texture2D> (iconPath);
				itemName.text = item.name;
			}
		}
		else
		{
			itemsGo.SetActive (false);
			iconsGo.SetActive (true);

			// Rewards without an item show a currency icon and count built from blue gems, blood
			// gems and gold.
			GameData.SetIconConceptPrice (rewardIcon, rewardCount, data.blueGem, data.bloodGem, data.gold);
		}
	}
	#endregion

    public void OnDimmerShow(bool isShow)
    {
        if (!isShow)
        {
            // When a dimmer hides, the effect stays paused while any other dimmer or form is still
            // open.
            if (UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed || !FormMgr.IsEmpty)
            {
                return;
            }
        }

        if(GetOnlineRewardParticleSystemController != null)
        {
            // The flag is passed straight through, so showing a dimmer pauses the effect and a
            // hide that got past the check above passes false.
            GetOnlineRewardParticleSystemController.Pause(isShow);
        }
    }
}
