/*
 * Shows the bonus of the highest-numbered card in a range that still has time left. It refreshes
 * when enabled and again whenever any card is obtained. Refresh picks the card, fills the gold and
 * exp labels, then grays the whole widget and disables its effect when no card in the range is
 * active. Awake caches the label colors that Refresh grays from, so it must run before the first
 * Refresh.
 */
using com.syvanex.data;
using UnityEngine;

public class CardAddition : MonoBehaviour
{
	public int cardid_from;
	public int cardid_end;
	public UISprite icon;
	public UILabel gold;
	public UILabel exp;

	private EffectHolder holder;
	private Color goldColor = Color.white;
	private Color expColor = Color.white;

	public void Awake()
	{
		holder = gameObject.GetComponent<EffectHolder>();
		if (holder != null)
		{
			holder.enabled = false;
		}

		goldColor = gold.color;
		expColor = exp.color;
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
		Refresh();
	}

	private void Refresh()
	{
		int cardid = -1;
		// Scans from cardid_end down to cardid_from, so the highest id with time left wins; e.g.
		// range 3..5 with cards 3 and 4 active picks 4. A range with from greater than end leaves
		// -1.
		for (int id = cardid_end; id >= cardid_from; id--)
		{
			int leftTime = ActivityManager.GetCardLeftTime(id);
			if (leftTime > 0)
			{
				cardid = id;
				break;
			}
		}

		bool valid = cardid != -1;
		// With no active card, the icon of cardid_from is still shown, only grayed.
		icon.spriteName = ActivityManager.GetCardIcon(valid ? cardid : cardid_from);
		if (valid)
		{
			Card card = GameData.instance.GetCard(cardid);
			gold.text = string.Format("+{0}%", card.addGold);
			exp.text = string.Format("+{0}%", card.addExp);
		}
		else
		{
			gold.text = exp.text = "[808080]+0%[-]";
		}

		// gray out
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>(true);
		foreach (UISprite sprite in sprites)
		{
			sprite.color = Colors.Gray(Color.white, !valid);
		}
		gold.color = Colors.Gray(goldColor, !valid);
		exp.color = Colors.Gray(expColor, !valid);

		if (holder != null)
		{
			holder.enabled = valid;
		}
	}
}
