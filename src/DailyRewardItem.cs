/*
 * Draws one slot of the reward calendar. Awake finds the day label, the background and the
 * current-day check among the children. Prepare loads the reward item's icon through the window's
 * asset loader, so Render can then fetch it from the loaded resources without waiting. Render sets
 * the claimed look and the background, then fills in the item icon and the currency icon.
 * SetRewarded animates the rewarded sprite when a claim succeeds. OnDisable clears the texts and
 * textures, so a reused slot starts empty.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class DailyRewardItem : MonoBehaviour
{
	public UISprite rewardIcon;
	public UITexture itemIcon;

	Vector3 rewardedScale;
	public UISprite rewarded;
	public UILabel itemName;
	UILabel day;
	UISprite bg;
	GameObject check;

	public void Awake()
	{
		day = transform.FindChild ("DayLabel").GetComponent<UILabel>();
		bg = transform.FindChild ("Box").GetComponent<UISprite>();
		check = transform.FindChild ("Current").gameObject;
		bg.spriteName = "BG_PrizeItem_1";

		check.SetActive (false);
		rewardIcon.MakePixelPerfect ();
		day.effectDistance = new Vector2 (0.5f, 0.5f);
	}

	public void OnEnable()
	{
		rewarded.gameObject.SetActive (false);
		// The rewarded sprite's scale is recorded on each enable. SetRewarded tweens from three
		// times this value back down to it.
		rewardedScale = rewarded.transform.localScale;
	}

	public void SetRewarded()
	{
		Rewarded (true);
		bg.spriteName = "BG_PrizeItem_1";
		TweenScale.Begin (rewarded.gameObject, 1.0f, rewardedScale * 3.0f, rewardedScale);
	}

    public IEnumerator Prepare(int itemId)
	{
		com.syvanex.data.Item item = GameData.instance.getItem (itemId);
		string path = GameData.instance.GetIconPath (item);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load (path,true);
	}

	public void Render (LoginReward loginReward, bool isRewarded, bool isToday, bool isTodayRewarded)
	{
		// A slot looks claimed if its day is past, or if it is today and today's reward has been
		// taken.
		Rewarded (isRewarded ? true : isToday && isTodayRewarded);
		bool isTodayRewarding = isToday && !isTodayRewarded;
		// Only today's unclaimed slot gets the highlighted background.
		bg.spriteName = isTodayRewarding ? "BG_PrizeItem_2" : "BG_PrizeItem_1";
		
		if (itemIcon != null)
        {
			com.syvanex.data.Item item = GameData.instance.getItem (loginReward.rewardItem);
			if(item != null)
			{
				string path = GameData.instance.GetIconPath (item);
				Texture icon = (Texture)AssetLoader.getResource<Texture>(path);
				itemIcon.mainTexture = icon;
				itemIcon.gameObject.SetActive(true);
				itemName.text = item.name;
			}else{
				itemIcon.gameObject.SetActive(false);
			}
        }
		if (rewardIcon != null)
        {
			// Currency is checked in the order blue gem, blood gem, gold. Only the first positive
			// amount is shown, and it overwrites any item name set above. When no amount is
			// positive, the currency icon is hidden.
			bool found = true;
			if(loginReward.blueGem > 0)
			{
				rewardIcon.spriteName = "Icon_Bluegem";
				itemName.text = loginReward.blueGem.ToString();
			}else if(loginReward.bloodGem > 0){
				rewardIcon.spriteName = "Icon_whitegem";
				itemName.text = loginReward.bloodGem.ToString();
			}else if(loginReward.gold > 0){
				rewardIcon.spriteName = "Icon_gold";
				itemName.text = loginReward.gold.ToString();
			}else{
				found=false;
			}
			rewardIcon.gameObject.SetActive(found);
        }
	}

	public void OnDisable()
	{
		rewarded.gameObject.SetActive (false);

		if(itemName != null)
			itemName.text = string.Empty;

		if (rewardIcon != null)
			rewardIcon.gameObject.SetActive (false);

		if (itemIcon != null)
			itemIcon.mainTexture = null;

	}

	/// <summary>
	/// Toggles the check and the rewarded sprite together and recolours the widgets. It reads bg,
	/// check and day, so it relies on Awake having run.
	/// </summary>
	void Rewarded (bool isRewarded)
	{
		check.SetActive(isRewarded);
		rewarded.gameObject.SetActive(isRewarded);
		UIWidget[] all = gameObject.GetComponentsInChildren<UIWidget> ();
		// A claimed slot greys out the background, the icon and both labels, including the label
		// effect colours. An unclaimed slot restores white, with cyan and yellow label effects.
		if (isRewarded) {
			bg.color = Color.gray;
			rewardIcon.color = Color.gray;
			day.color = Color.gray;
			day.effectColor = Color.gray;
			itemName.color = Color.gray;
			itemName.effectColor = Color.gray;
		} else {
			bg.color = Color.white;
			rewardIcon.color = Color.white;

			day.color = Color.white;
			day.effectColor = Color.cyan;
			itemName.color = Color.white;
			itemName.effectColor = Color.yellow;
		}
	}
}
