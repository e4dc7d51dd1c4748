/*
 * Displays one card's gold and exp bonus and its remaining time, shown gray when the card has no
 * time left. It refreshes on enable and when that specific card is obtained.
 */
using com.syvanex.data;
using UnityEngine;

public class CardIncome : MonoBehaviour
{
	public int cardid;
	public UISprite gained;
	public UILabel leftTime;

	private UILabel gold;
	private UILabel exp;

	private EffectHolder holder;

	public void Awake()
	{
		// Labels are found by child name, so the object needs children named GoldVal and ExpVal.
		gold = transform.FindChild("GoldVal").GetComponent<UILabel>();
		exp = transform.FindChild("ExpVal").GetComponent<UILabel>();
		holder = gameObject.GetComponent<EffectHolder>();
		if (holder != null)
		{
			holder.enabled = false;
		}

		gained.color = Color.gray;
	}

	public void OnEnable()
	{
		Refresh();
		ActivityManager.CardObtain += OnGiftObtain;
	}

	public void OnDisable()
	{
		ActivityManager.CardObtain -= OnGiftObtain;
	}

	private void OnGiftObtain(int cardId)
	{
		if (cardId == cardid)
		{
			Refresh();
		}
	}

	private void Refresh()
	{
		int leftTime = ActivityManager.GetCardLeftTime(cardid);
		bool valid = leftTime > 0;
		Card card = GameData.instance.GetCard(cardid);

		gained.color = valid ? Color.white : Color.gray;
		// When the card has no data entry, the labels keep their previous text, while the gained
		// sprite and the effect still follow validity.
		if (card != null)
		{
			// NGUI color markup wraps the expired text in gray.
			string v = valid ? "+{0}%" : "[808080]+{0}%[-]";
			gold.text = string.Format(v, card.addGold);
			exp.text = string.Format(v, card.addExp);
			this.leftTime.text = valid ? DepotManager.GetLeftTimeStr(leftTime) : string.Empty;
		}

		if (holder != null)
		{
			holder.enabled = valid;
		}
	}
}
