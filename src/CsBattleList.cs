/*
 * Displays one room of a battle list from RoomItemData and joins that room on a double click.
 * RenderTask fills the title, map, creator, mode, member count, lock icon and state, with
 * fallbacks for when the room has no status. A double click checks the player's equipment against
 * the room's equip limit. If it is met, the player joins directly; otherwise a ConfirmJoin dialog
 * opens carrying the room id. BattleRoomListItem only holds label and button references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.fight;

/// <summary>
/// 战报中，战场列表中，每个具体的战斗列表元素
/// </summary>
public class BattleListItem : BaseListItem<RoomItemData> {

	/// <summary>
	/// 房间的名称
	/// </summary>
	public UILabel title;
    public UILabel mapName;

	/// <summary>
	/// 房间的创建者
	/// </summary>
	public UILabel roomCreator;

	/// <summary>
	/// 游戏的模式
	/// </summary>
	public UILabel mapMode;

	/// <summary>
	/// 是否自动平衡
	/// </summary>
	public UISprite autoBalance;

	/// <summary>
	/// 正在进行的状态
	/// </summary>
	public UILabel status;

	/// <summary>
	/// 参战人数
	/// </summary>
	public UILabel memeber;

	/// <summary>
	/// 是否带限制
	/// </summary>
	public UISprite lockIcon;

	public override void Awake () {
		base.Awake();

		UIEventListener.Get(this.gameObject).onDoubleClick += OnItemDoubleClick;
	}

	override protected IEnumerator RenderTask()
	{
		// status may be null; the title is then empty and the fallback text below is used.
		title.text = data.status == null ? string.Empty : data.status.roominfo.title;
        if (string.IsNullOrEmpty(title.text)) {
            title.text = TextPool.GetConcept(51);
        }

        // rule is used without a null check, so levelid must map to a known rule.
        GameRule rule = CsGameRuleMgr.instance.getRule(data.levelid);
		mapName.text = CsGameRuleMgr.instance.getMap(rule.mapId).name;
		roomCreator.text = data.owner;

		// Limit id 0 stands in when status is null, the same choice the double-click handler
		// makes.
		int equiplimitid = data.status == null ? 0 : data.status.roominfo.equiplimitid;
		mapMode.text = EquipCondition.GetModeName(rule.gameMode, equiplimitid);

		memeber.text = string.Format("{0}/{1}", data.memberCount, data.playerLimit);
		lockIcon.gameObject.SetActive(data.locked);

		if (data.status != null) {
			status.text = (data.status.status == 1) ? TextPool.Get(164) : TextPool.Get(165);
		}
		else {
			status.text = string.Empty;
		}

		// Pauses one frame for each room whose id is divisible by 3 (for example 3, 6 or 9), so a
		// long list does not render entirely in one frame.
		if (data.roomid % 3 == 0) {
			yield return 0;
		}
	}

	private void OnItemDoubleClick(GameObject go)
	{
        int equipLimitId = data.status == null ? 0 : data.status.roominfo.equiplimitid;
        if (EquipManager.HasEquip(equipLimitId))
        {
            FightManager.JoinRoom(data.roomid, true);
        }
        else
        {
            // The dialog only receives the room id; no join is issued from this branch.
            var confirmJoin = (ConfirmJoin)DialogMgr.Load("ConfirmJoin");
            confirmJoin.roomid = data.roomid;
        }
	}
}

/// <summary>
/// 战斗列表中元素的绑定类
/// </summary>
public class BattleRoomListItem : MonoBehaviour {
	public UILabel batteMap;
	public UILabel battleMode;
	public UILabel roomCreator;

	public UILabel playerNum;
	public UILabel creator;

	public UIImageButton joinButton;
}
