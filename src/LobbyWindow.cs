/*
 * Lobby window that lists battle rooms and lets the player create, join, quick-join or watch one.
 * Awake wires the buttons and list selection, and OnEnable subscribes to FightManager room events.
 * OnDisable unsubscribes and cancels any quick join in progress. Render starts a loop that
 * requests the room list every five seconds. Each reply arrives in onRoomList, which refreshes the
 * headline, list and preview. Quick join walks the list through tryJoinNextRoom, which runs again
 * on every join failure.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LobbyWindow : Window 
{
	public HeadLine mHeadLine = null;
	public LevelPreview mLevelPreview;
	public LobbyListMgr list;
	public GameObject createRoomBtn;
	public GameObject joinRoomBtn;
	public GameObject quickJoin;
	public GameObject observeBun;
	/// <summary>
	/// Index of the room quick join last tried; onQuickJoin sets it to -1, so the first increment
	/// starts at 0.
	/// </summary>
	int curTryingIndex;

	public override void Awake()
	{
		base.Awake();

        list.onItemSelected += onItemSelected;
		UIEventListener.Get(createRoomBtn).onClick += onCreateRoom;
		UIEventListener.Get(joinRoomBtn).onClick += onJoinRoom;
		UIEventListener.Get(quickJoin).onClick += onQuickJoin;
		UIEventListener.Get (observeBun).onClick += onObserve;
	}

	public void OnEnable()
	{
		FightManager.onRoomlistChanged += onRoomList;
		FightManager.onJoinSuccess += onJoinRoom;
		FightManager.onJoinFailed += tryJoinNextRoom;
		FightManager.WaitInfoChanged += OnWaitInfoChanged;
	}

	/// <summary>
	/// After a failure at index 1, the next call starts at 2 and skips locked rooms, full rooms and
	/// rooms whose equipment limit the player lacks. When no room is left, it shows NoRoomSelected
	/// and ends quick join.
	/// </summary>
	void tryJoinNextRoom()
	{
		if (!FightManager.quickJoining)
			return;

		if (list.dataArray == null)
		{
			UIDimmer.instance.Hide();
			FightManager.quickJoining = false;
			return;
		}

		curTryingIndex++;
		for (int i = curTryingIndex; i < list.dataArray.size; i++) 
		{
			RoomItemData data = list.dataArray.buffer[i];
			if (data.locked)
				continue;
			if (data.memberCount >= data.playerLimit)
				continue;
			int equipLimit = data.status.roominfo.equiplimitid;
			if (!EquipManager.HasEquip(equipLimit))
				continue;

			// Storing the index lets the next join failure resume after this room.
			curTryingIndex = i;
			FightManager.JoinRoom(data.roomid, false);
			return;
		}

		Callboard.Show(CallMsgID.NoRoomSelected);
		FightManager.quickJoining = false;
		UIDimmer.instance.Hide();
	}

	void OnWaitInfoChanged(bool show)
	{
		if (show)
		{
			com.syvanex.fight.ScWaitWatchInfo info = FightManager.WaitInfo;
			OBWait.Queue(info.roomid, info.waitnum, info.position, info.priornum);
		}
		else
		{
            // The cancel notice appears only when ModalMgr.Hide returns true for the OBWait modal.
            if (ModalMgr.Hide("OBWait"))
			{
				Callboard.Show(CallMsgID.WatchCanceled);
			}
		}
	}

	void onQuickJoin(GameObject sender)
	{
		// A second click while a quick join is running is ignored.
		if (FightManager.quickJoining)
			return;
		FightManager.quickJoining = true;
		UIDimmer.instance.Show(true, true);

		curTryingIndex = -1;
		tryJoinNextRoom();
	}

	void onObserve(GameObject sender)
	{
		if (list.selectedItem == null)
		{
			Callboard.Show(CallMsgID.NoRoomSelected);
			return;
		}

		FightManager.ClearWatch();

		RoomItemData data = list.selectedItem.data;
		// Locked rooms open the Input modal with the room id; open rooms send the watch request
		// with an empty string.
		if (data.locked)
		{
			InputModal modal = (InputModal)ModalMgr.Load("Input");
			modal.SetWatchRoom(data.roomid);
		}
		else
		{
			GsServer.Instance.Send(new com.syvanex.fight.CsWatchRoom(data.roomid, string.Empty));
		}
	}

	/// <summary>
	/// Join-success handler, not the button overload below: it ends any quick join and its dimmer,
	/// then loads RoomWindow.
	/// </summary>
	void onJoinRoom()
	{
		if (FightManager.quickJoining)
		{
			UIDimmer.instance.Hide();
			FightManager.quickJoining = false;
		}

		WindowMgr.LoadWindow("RoomWindow");
	}

    public override IEnumerator Render()
    {
        if (!IsPrepared())
        {
            yield break;
        }

        // Cleared again in onRoomList once a list has arrived.
        IsRendering = true;
        StartCoroutine(CheckRoomList());
	}

	IEnumerator CheckRoomList()
	{
		// The loop ends on the first check after the window is disabled.
		while (enabled)
		{
			FightManager.RequestRoomList(FightManager.currentLine);
			yield return new WaitForSeconds(5f);
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();

		FightManager.onRoomlistChanged -= onRoomList;
		FightManager.onJoinSuccess -= onJoinRoom;
		// Without this, disabling during a quick join would leave the flag set and the dimmer
		// shown.
		if (FightManager.quickJoining)
		{
			FightManager.quickJoining = false;
			UIDimmer.instance.Hide();
		}
		FightManager.onJoinFailed -= tryJoinNextRoom;
		FightManager.WaitInfoChanged -= OnWaitInfoChanged;
	}

	//更新下面
	public void onItemSelected(BaseListItem<RoomItemData> item)
	{
		int levelId = item.data.levelid;
		com.syvanex.data.GameRule info = CsGameRuleMgr.instance.getRule(levelId);
		if (info != null)
		{
			mLevelPreview.SetMapId(info.mapId);
		}
	}

	void onRoomList(List<RoomItemData> data)
	{
		if (!IsPrepared())
			return;

		if (CurrentRoom.instance.lineid < 1)
		{
			mHeadLine.line.text = TextPool.Get(CS.BATTLE.HALL_DETECTING);
		}
		else if (CurrentRoom.instance.lineid == 1)
		{
			mHeadLine.line.text = TextPool.GetConcept(95);
		}
		else
		{
			mHeadLine.line.text = CurrentRoom.instance.lineid.ToString();
		}

		mHeadLine.rooms.text = data.Count.ToString();

		data.Sort();
		list.StopCoroutines();
        list.SetDataSouce(data);
        list.StartCoroutine(list.RenderTask());
		
        // The preview uses the matching room's map field, while onItemSelected goes through the
        // level's rule.
        if (list.selectedData != null)
		{
			foreach (RoomItemData item in data)
			{
				if (list.selectedData.roomid == item.roomid)
				{
					mLevelPreview.SetMapId(item.map);
				}
			}
		}

		IsRendering = false;
	}

	void onCreateRoom(GameObject sender)
	{
		FightManager.CreateRoom(CurrentRoom.instance.lineid);
    }

	private void onJoinRoom(GameObject sender)
	{
		if (list.selectedItem == null)
		{
			Callboard.Show(CallMsgID.NoRoomSelected);
			return;
		}

		RoomItemData data = list.selectedItem.data;
		int equipLimit = data.status.roominfo.equiplimitid;

		// A manual join passes true as the second JoinRoom argument, and quick join passes false.
		// A player without the required equipment gets the ConfirmJoin dialog for the room
		// instead.
		if (EquipManager.HasEquip(equipLimit))
		{
			FightManager.JoinRoom(data.roomid, true);
		}
		else
		{
			ConfirmJoin dialog = (ConfirmJoin)DialogMgr.Load("ConfirmJoin");
			dialog.roomid = data.roomid;
		}
	}
}
