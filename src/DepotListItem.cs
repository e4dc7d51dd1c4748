/*
 * Shows one depot item with its level tag, name, icon texture, a remaining time or count, and a
 * broken marker. RenderTask sets the tag and name, calls Invalidate to set the time and broken
 * state, then loads the icon through the current window's loader. While enabled, the item listens
 * for repairs and hides its broken marker when its own id is repaired. Disabling drops the texture
 * and the subscription.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class DepotListItem : BaseListItem<Item> {
	/// <summary>
	/// The graphic shows item.
	/// </summary>
	public UITexture weapon;

	public UILabel weaponName;
	public UISprite background;
	public UILabel leftTime;
	public GameObject leftTimeObj;
	public GameObject brokenObj;
	public UISprite levelTag;

	public override void Awake()
	{
		base.Awake();
		// levelTag is passed by ref and may be replaced with one found under the icon's parent.
		Judger.GetLevelTag(weapon.transform.parent, ref levelTag);
	}

	public void Invalidate()
	{	
		var dynamic = DepotManager.GetDynamic(data.id);
		
		// With no dynamic entry, both the time and broken markers are hidden.
		if (dynamic == null)
		{
			leftTimeObj.SetActive(false);
			brokenObj.SetActive(false);
		}
		else if (dynamic.desttime == 0)
		{
			var config = GameData.instance.getItem(dynamic.id);
			// 送的角色卡
			if (config.equipPos == 21 || config.equipPos == 22) {
				leftTimeObj.SetActive(true);
				leftTime.text = TextPool.Get(389, dynamic.subcount);
			}
			else if(config.subType == 99) { // 限位卡
				leftTimeObj.SetActive(true);
				leftTime.text = TextPool.Get(641, dynamic.subcount);
			}
			else {
				leftTimeObj.SetActive(false);
			}

			// Broken shows only when the item has durability above zero but its dynamic duration
			// has dropped below 1.
			brokenObj.SetActive(dynamic.duration < 1 && data.durability > 0);
		}
		else {
			leftTimeObj.SetActive(true);
			brokenObj.SetActive(false);

			var endTime = CalendarUtil.timeToServer(dynamic.desttime);
			var now = System.DateTime.Now;
			// Seconds from local now to the server-adjusted end time; an end 90 seconds ahead
			// gives 90, and a past end gives a negative number.
			var stamp = (int)(endTime - now).TotalSeconds;
			leftTime.text = DepotManager.GetLeftTimeStr(stamp);
		}
	}

	#region IRenderWork implementation
	override protected IEnumerator RenderTask() {
		// Set up level tag.
		Judger.SetLevelTag(levelTag, data.levelTag);

		// Set up weapon sprite.
		weaponName.text = GameData.ItemName(data, false);
		this.Invalidate();

		var loader = WindowMgr.current.loader;
		var path = GameData.instance.GetIconPath(data);
		// Waits for the load to finish, then reads the texture back by the same path.
		yield return loader.Load(path, true);
		Texture2D tex = AssetLoader.getResource<Texture2D>(path);
		weapon.mainTexture = tex;
	}
	#endregion

	#region MonoBehaviour implementation

	public void OnEnable()
	{
		EquipManager.onEquipItemRepaired += OnEquipItemRepair;
	}

	public void OnDisable()
	{
		// clear loaded graphic resources. not to waste memory.
		weapon.mainTexture = null;

		EquipManager.onEquipItemRepaired -= OnEquipItemRepair;
	}

	#endregion

	private void OnEquipItemRepair(int itemid)
	{
		if(itemid == data.id)
		{
			brokenObj.SetActive(false);
		}
	}
}
