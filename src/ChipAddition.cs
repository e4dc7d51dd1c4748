/*
 * Sums one stat, chosen by type, over a range of gift ids and shows its name and value. The widget
 * is grayed when no owned gift contributes to that stat. BuffData.FromGift accumulates both an
 * owned total and a total over all gifts in the range. Refresh turns these into localized text
 * through TextPool and reruns whenever any gift is obtained.
 */
using com.syvanex.data;
using UnityEngine;

public class ChipAddition : MonoBehaviour
{
	public enum Type
	{
		AddHP,
		AddTime,
		AddDmg,
		LifeDrain,
		PistolRange,
		MeleeRange,
	}

	public Type type;
	public int giftid_from;
	public int giftid_end;
	public UILabel chipName;
	public UILabel chipInfo;

	struct BuffData
	{
		/// <summary>
		/// addValue sums only gifts the player has; addMaxim sums every gift in the range, owned or
		/// not.
		/// </summary>
		public int addValue;
		public int addMaxim;

		/// <summary>
		/// Validity depends only on owned gifts, so owning only gifts whose chosen stat is zero
		/// still leaves the widget grayed.
		/// </summary>
		public bool IsValid { get { return addValue > 0; } }

		public static BuffData FromGift(int giftid_from, int giftid_end, Type type)
		{
			BuffData data = new BuffData();

			// The range is inclusive, and ids without gift data are skipped. E.g. gifts 1..3 with
			// addHp 10, 20, 30 and only gift 2 owned give addValue 20 and addMaxim 60.
			for (int id = giftid_from; id <= giftid_end; id++)
			{
				bool valid = ActivityManager.HasGift(id);
				Gift gift = GameData.instance.GetGift(id);
				if (gift == null)
					continue;

				switch (type)
				{
					case Type.AddHP:
						data.addMaxim += gift.addHp;
						if (valid)
							data.addValue += gift.addHp;
						break;
					case Type.AddTime:
						data.addMaxim += gift.addTime;
						if (valid)
							data.addValue += gift.addTime;
						break;
					case Type.AddDmg:
						data.addMaxim += gift.addDmg;
						if (valid)
							data.addValue += gift.addDmg;
						break;
					case Type.LifeDrain:
						data.addMaxim += gift.lifeDrain;
						if (valid)
							data.addValue += gift.lifeDrain;
						break;
					case Type.PistolRange:
						data.addMaxim += gift.pistolrange;
						if (valid)
							data.addValue += gift.pistolrange;
						break;
					case Type.MeleeRange:
						data.addMaxim += gift.meleerange;
						if (valid)
							data.addValue += gift.meleerange;
						break;
				}
			}

			return data;
		}
	}

	private EffectHolder holder;
	private Color nameColor = Color.white;
	private Color infoColor = Color.white;

	public void Awake()
	{
		holder = gameObject.GetComponent<EffectHolder>();
		if (holder != null)
		{
			holder.enabled = false;
		}

		nameColor = chipName.color;
		infoColor = chipInfo.color;
	}

	public void OnEnable()
	{
		Refresh();
		ActivityManager.GiftObtain += OnGiftObtain;
	}

	public void OnDisable()
	{
		ActivityManager.GiftObtain -= OnGiftObtain;
	}

	private void OnGiftObtain(int giftid)
	{
		Refresh();
	}

	private void Refresh()
	{
		BuffData data = BuffData.FromGift(giftid_from, giftid_end, type);
		bool valid = data.IsValid;
		switch (type)
		{
			case Type.AddHP:
				chipName.text = TextPool.GetConcept(20);
				// AddHP shows the owned total, while every other type shows addMaxim, the full
				// range total, regardless of what is owned.
				chipInfo.text = TextPool.Get(396, data.addValue);
				break;
			case Type.AddTime:
				chipName.text = TextPool.GetConcept(21);
				// The text receives addMaxim times 20, e.g. 3 becomes 60.
				chipInfo.text = TextPool.Get(397, data.addMaxim * 20);
				break;
			case Type.AddDmg:
				chipName.text = TextPool.GetConcept(22);
				chipInfo.text = TextPool.Get(398, data.addMaxim);
				break;
			case Type.LifeDrain:
				chipName.text = TextPool.GetConcept(23);
				chipInfo.text = TextPool.Get(399, data.addMaxim);
				break;
			case Type.PistolRange:
				chipName.text = TextPool.GetConcept(97);
				chipInfo.text = TextPool.Get(607, data.addMaxim);
				break;
			case Type.MeleeRange:
				chipName.text = TextPool.GetConcept(98);
				chipInfo.text = TextPool.Get(608, data.addMaxim);
				break;
		}

		// gray out
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>(true);
		foreach (UISprite sprite in sprites)
		{
			// Every child sprite, including inactive ones, is recolored from white on each
			// refresh.
			sprite.color = Colors.Gray(Color.white, !valid);
		}
		chipName.color = Colors.Gray(nameColor, !valid);
		chipInfo.color = Colors.Gray(infoColor, !valid);

		if (holder != null)
		{
			holder.enabled = valid;
		}
	}
}
