/*
 * A list row that shows one Role for buying or choosing. RenderTask sets the name, fills in the
 * texts and buttons through Refresh, then loads the role's icon from an asset bundle through the
 * current window's loader and assigns it once the load has been yielded. While the row is enabled
 * it listens to EquipManager.onChooseActor, so every visible row refreshes when the chosen actor
 * changes. Clicking the choose button asks EquipManager to choose this role.
 */
using com.syvanex.data;
using System.Globalization;
using System.Collections;
using UnityEngine;
using client;

public class RoleListItem : BaseListItem<Role>
{
	public UILabel roleName;
	public UILabel status;
	public UILabel price;
	public UITexture role;
	public GameObject money;
	public GameObject choose;
	public UILabel ability;
	public UILabel time;
	public GameObject info;
	public GameObject subjoin;

	private static readonly Color Red = Color.red;
	private static readonly Color Blue = new Color(0, 0.7058824f, 1, 1);
	private static readonly Color Green = Color.green;

	public override void Awake()
	{
		base.Awake();

		UIEventListener.Get(choose).onClick += OnChoose;
	}

	public void OnEnable()
	{
		EquipManager.onChooseActor += OnChooseActor;
	}

	public void OnDisable()
	{
		EquipManager.onChooseActor -= OnChooseActor;
		// The icon reference is dropped when the row is disabled; RenderTask loads it again on the
		// next render.
		role.mainTexture = null;
	}

	void OnChooseActor(int policeid, int terristid, int bioid)
	{
		Refresh();
	}

	protected override IEnumerator RenderTask()
	{
		roleName.text = data.name;
		Refresh();

		// role的图片是用assetbundle直接加载的
		var path = CsRoleMgr.instance.GetIconPath(data);
		var loader = WindowMgr.current.loader;

		yield return loader.Load(path, true);

		var pic = AssetLoader.getResource<Texture2D>(path);
		role.mainTexture = pic;
	}

	void Refresh()
	{
		// A negative gem value marks a long-time role. Such a role shows no price: unowned with
		// gem -1, the money object is shown and then hidden again, and status shows concept 104
		// instead. With gem 50, price reads "50".
		var longtime = data.gem < 0;
		var biomode = (data.camp == 3);

		bool owned = EquipManager.IsOwnedActor(data.id);

		if (owned)
		{
			money.SetActive(false);

			// Camp 3 roles are never choosable here, even when owned: subjoin and choose are
			// hidden and status shows text 167.
			if (biomode)
			{
				subjoin.SetActive(false);
				status.text = TextPool.Get(167);
				status.gameObject.SetActive(true);
				choose.SetActive(false);
			}
			else
			{
				subjoin.SetActive(true);

				if (EquipManager.IsDefaultActor(data.id))
				{
					status.text = TextPool.GetConcept(25);
					status.gameObject.SetActive(true);
					choose.SetActive(false);
				}
				else
				{
					status.gameObject.SetActive(false);
					choose.SetActive(true);
				}
			}
		}
		else
		{
			money.SetActive(true);
			subjoin.SetActive(false);
			price.text = data.gem.ToString(CultureInfo.InvariantCulture);
			status.gameObject.SetActive(false);
			choose.SetActive(false);

			if (longtime)
			{
				money.SetActive(false);
				status.gameObject.SetActive(true);
				status.text = TextPool.GetConcept(104);
			}
		}

		// These IDs and the blue colour apply to any camp other than 2 and 3.
		int ablityId = 402;
		int giftId = 403;
		int giftedId = 414;
		int forvetId = 615;

		Color color = Blue;

		switch (data.camp)
		{
			case 2: // 匪徒
				ablityId = 404;
				giftId = 405;
				giftedId = 415;
				forvetId = 616;
				color = Red;
				break;
			case 3: // 感染病毒
				ablityId = 604;
				giftId = 605;
				giftedId = 606;
				forvetId = 617;
				color = Green;
				break;
		}

		// A long-time role swaps to ability text 647, except in camp 3, which keeps 604.
		if (longtime && data.camp != 3)
			ablityId = 647;

		ability.text = TextPool.Get(ablityId, data.addHp);
		roleName.effectColor = color;

		// Example: time 0, gem 10, camp 1 gives the last branch, so info is hidden and the time
		// text is template 403 filled with concept 24.
		if (data.time <= 0)
		{
			if (longtime)
			{
				if (biomode)
					time.text = TextPool.Get(618);
				else
					time.text = TextPool.Get(forvetId);

				info.SetActive(true);
			}
			else if (biomode)
			{
				time.text = string.Empty;
				info.SetActive(true);
			}
			else
			{
				info.SetActive(false);
				time.text = TextPool.Get(giftId, TextPool.GetConcept(24));
			}
		}
		else
		{
			info.SetActive(true);
			// A positive locally tracked remaining time wins and uses the gifted template.
			// Otherwise the role's own time is formatted with the gift template.
			var localTime = EquipManager.GetRemineTime(data.id);

			if (localTime > 0)
				time.text = TextPool.Get(giftedId, ActivityManager.FormatRemaineTime(localTime));
			else
				time.text = TextPool.Get(giftId, ActivityManager.FormatRemaineTime(data.time));
		}

		// 修改了被的ablity为得能力名
		if (data.camp == 3)
		{
			// For camp 3 the ability text set above is replaced by the bio skill's name, but only
			// when GetBioSkill finds one.
			var skill = GameData.instance.GetBioSkill(data.bioSkill);
			if (skill != null)
				ability.text = skill.name;
		}
	}

	void OnChoose(GameObject go)
	{
		EquipManager.GoChooseActor(data.id);
	}
}
