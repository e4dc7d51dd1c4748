/*
 * Room window shown before a match: it renders both sides' players from CurrentRoom, mirrors the
 * room settings into the controls, and lets the owner change map, mode, player limit and flags
 * through FightManager. Room events subscribed in OnEnable and dropped in OnDisable drive
 * re-renders, kicks and quits. In RenderTask, isUpdating and delayRendering fold any change that
 * arrives mid-render into one extra pass. Ready state is set by hand or by ReadCountdown, whose
 * readyIndex token lets a newer countdown or a reset cancel an older one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.room;
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.login;
 
public class RoomWindow : Window {
 
	public BattleSide police;
	public BattleSide terrist;
 
	public LevelPreview Preview;
	public UIImageButton invite;
	public UIImageButton ready;
	public UILabel readyLabel;
	public UIImageButton switchPrev;
	public UIImageButton switchNext;
	public UIImageButton cutin;
	public UIImageButton autoAim;
	public UIButton mode;
	public UIButton chat;
	public UILabel modeLabel;
	public UIButton changeTeam;
	public GameObject inBattle;
 
	public GameObject titleBtn;
	public UILabel modeTitle;
	public GameObject keyBtn;
	public UILabel keyLbl;
	public GameObject operatePanel;
	public GameObject observePanel;
	public GameObject titlePanel;
	public GameObject titlePersonPanel;
 
	/// <summary>
	/// Map shown in the preview; it is read from CurrentRoom on each render and stepped by the map
	/// switch buttons, and OnDisable sets it back to 1.
	/// </summary>
	[HideInInspector]
	public int mapid;
 
	/// <summary>
	/// isUpdating is true while the two sides render, and delayRendering records that a render was
	/// requested meanwhile; readyIndex is the token of the newest countdown, 0 when none runs.
	/// </summary>
	bool isUpdating;
	int readyIndex;
	bool delayRendering;
 
	public override void Awake ()
	{
		base.Awake();
		UIEventListener.Get(invite.gameObject).onClick += OnInvite;
		UIEventListener.Get(ready.gameObject).onClick += OnReady;
		UIEventListener.Get(switchPrev.gameObject).onClick += OnSwitchPrev;
		UIEventListener.Get(switchNext.gameObject).onClick += OnSwitchNext;
		UIEventListener.Get(cutin.gameObject).onClick += OnCutIn;
		UIEventListener.Get(autoAim.gameObject).onClick += OnAutoAim;
		UIEventListener.Get(mode.gameObject).onClick += OnMode;
		UIEventListener.Get(chat.gameObject).onClick += OnChat;
		UIEventListener.Get(changeTeam.gameObject).onClick += OnChangeTeam;
		UIEventListener.Get(titleBtn.gameObject).onClick += OnTitle;
		UIEventListener.Get(keyBtn.gameObject).onClick += OnKey;
	}
 
	/// <summary>
	/// Every handler subscribed here is removed in OnDisable, so a hidden window stops reacting to
	/// room events; the mode label gets fixed values 3 and 0 until SynControls applies the room's
	/// own.
	/// </summary>
	public void OnEnable()
	{
		SetModeLabel(3, 0);
		inBattle.SetActive(FightManager.IsRoomStarted(CurrentRoom.instance.id));
		
		FightManager.onRoomInfoChanged += onRoomInfoChanged;
		FightManager.onKickout += onKickout;
		FightManager.onQuit += onQuit;
		WindowMgr.onWindowChanged += onWindowChanged;
		FightManager.onTeamMessage += onRoomMessage;
		FightManager.OnCountDown += OnCountDown;
	}
	
	/// <summary>
	/// A change that arrives during a render is only flagged, and RenderTask starts one more Render
	/// when it finishes.
	/// </summary>
	void onRoomInfoChanged()
	{
		mapid = CurrentRoom.instance.mapid;
        if (isUpdating) delayRendering = true;
		else StartCoroutine(Render());
	}
	
	/// <summary>
	/// Stops without touching the panels when the window isn't prepared, the map id is 0, or both
	/// sides are empty. Side 1 players go to police and side 2 to terrist, and any pending extra
	/// render runs before the observer panels are set.
	/// </summary>
	protected override IEnumerator RenderTask()
	{ 
        if (!IsPrepared()) yield break;
		
        if (isUpdating) delayRendering = true;
		else 
		{
			
			if (CurrentRoom.instance.roomInfo != null) mapid = CurrentRoom.instance.mapid;
			if (mapid==0) yield break;
			
			Preview.SetMapId(mapid);
			SynControls();
			
			LinkedList<BattleSidePlayer> polices = CurrentRoom.instance.GetPlayers(1);
			LinkedList<BattleSidePlayer> terrists = CurrentRoom.instance.GetPlayers(2);
 
			if ((polices.Count+terrists.Count)==0) yield break;
				
			isUpdating = true;
			
			BattleSidePlayer[] ps = new BattleSidePlayer[polices.Count];
			polices.CopyTo(ps,0);
			police.Render(ps);
			
			BattleSidePlayer[] ts = new BattleSidePlayer[terrists.Count];
			terrists.CopyTo(ts,0);
			terrist.Render(ts);
			
			isUpdating = false;
			if (delayRendering) {
				delayRendering = false;
				yield return StartCoroutine(Render());
			}

            bool observer = CurrentRoom.instance.isObserver;
		    operatePanel.SetActive(!observer);
		    titleBtn.SetActive( !observer );
		    observePanel.SetActive(observer);
		}
	}
	
	/// <summary>
	/// Setting readyIndex to 0 makes any running ReadCountdown stop at its next check, since its
	/// token no longer matches.
	/// </summary>
	public override void OnDisable()
	{
		Release();
        police.Reset();
		terrist.Reset();
		
		FightManager.onRoomInfoChanged -= onRoomInfoChanged;
		FightManager.onKickout -= onKickout;
		FightManager.onQuit -= onQuit;
		WindowMgr.onWindowChanged -= onWindowChanged;
		FightManager.onTeamMessage -= onRoomMessage;
		FightManager.OnCountDown -= OnCountDown;
		
		isUpdating = false;
		readyIndex = 0;
		mapid = 1;
		inBattle.SetActive(false);
        TalkManager.ClearRoomMsgs();
	}
	
	/// <summary>
	/// Police gets the message first; terrist is asked only when police returns false.
	/// </summary>
	void onRoomMessage(int roleId, string content)
	{
		if (!police.onRoomMessage(roleId, content)) terrist.onRoomMessage(roleId, content);
	}
	
	public override void ResetWindowState()
	{
		FightManager.Quit(CurrentRoom.instance.id);
	}
	
	static void onKickout ()
	{
		WindowMgr.LoadWindow("LobbyWindow");
	}
	
	/// <summary>
	/// Any window change quits the room on the server and clears CurrentRoom.
	/// </summary>
	void onWindowChanged(Window window)
	{
		FightManager.Quit(CurrentRoom.instance.id);
		CurrentRoom.Reset();
	}
	
	void onQuit ()
	{
		WindowMgr.Hide(this);
		CurrentRoom.Reset();
	}
	
	public void Start()
	{
        if (CurrentRoom.instance.roomInfo != null)
        { 
		    readyLabel.text = IsOwner ? TextPool.Get(125) : TextPool.Get(124);
        }
	}
	
	/// <summary>
	/// Non-owners lose the map and flag buttons but keep ready. Their label shows 126 when ready;
	/// otherwise, with no countdown running, it shows 124 during a started battle, or a countdown
	/// starts that readies them. The owner path first sets readyIndex to 0, which cancels any
	/// countdown.
	/// </summary>
	void SynControls() 
	{
		modeTitle.text = CurrentRoom.instance.Title;
		keyLbl.text = CurrentRoom.instance.Password;
		
        bool single = CurrentRoom.instance.IsSingle;
        titlePanel.SetActive(!single);
        titlePersonPanel.SetActive(single);
		
		SetModeLabel(CurrentRoom.instance.gamemode,CurrentRoom.instance.equiplimitid);
		
		RoomStatus rs = FightManager.GetRoomStatus(CurrentRoom.instance.id);
		if (rs != null) inBattle.SetActive(rs.status==1);

		if (!IsOwner) {
			EnableButton(false);
			ready.isEnabled = true;
			PressButtons();
			FixButtons();
			if (IsReady) readyLabel.text = TextPool.Get(126);
			else if (readyIndex==0) {
				if (rs!=null&&rs.status==1) readyLabel.text = TextPool.Get(124);
                else if (isCoutDownReady) StartCoroutine(ReadCountdown(124));
			}
			else readyLabel.text = TextPool.Get(124);
			
			return;
		}
		
		readyIndex = 0;
		readyLabel.text = TextPool.Get(125);
		EnableButton(true);
		FixButtons();
		PressButtons();
		
		bool matchable = CurrentRoom.instance.IsMatchable;
		if (!matchable) {
			ready.isEnabled = true;
			return;
		}
		bool othersReady = CurrentRoom.instance.IsReadyExcept(UserManager.GetUserId());
		ready.isEnabled = true;
        // The owner's auto-ready countdown needs every other player ready, no dialog or form open,
        // and a full room.
        if (enabled) if (othersReady && IsDialogFormEmpty && CurrentRoom.instance.IsFull) StartCoroutine(ReadCountdown(125));
	}
	
	void PressButtons()
	{
		cutin.isPressed = CurrentRoom.instance.isJoinable;
		autoAim.isPressed = CurrentRoom.instance.isAutioAim;
	}
	
	void EnableButton(bool enable)
	{
		switchPrev.isEnabled = switchNext.isEnabled = autoAim.isEnabled = cutin.isEnabled = enable;
	}
	
	void FixButtons()
	{
		mode.isEnabled = IsOwner;
	}
 
	bool IsOwner
	{
		get { return CurrentRoom.instance.isOwner(UserManager.GetUserId()); }
	}
	
	bool IsReady
	{
		get { return CurrentRoom.instance.isReady(UserManager.GetUserId()); }	
	}

	void OnInvite(GameObject sender)
	{
		int roleId = UserManager.GetUserId();
		// The style is set before loading so the person picker opens in room-invite mode.
		GiftPersonDialog.style = GiftPersonDialog.Style.Invite_Room;
		DialogMgr.Load("GiftSelectPerson");
	}

	/// <summary>
	/// Rejects a map that is missing or not status 1 (text 83). The owner also needs both sides
	/// populated in two-sided rooms (146) and everyone else ready (147); any other player just
	/// toggles their ready flag.
	/// </summary>
	void OnReady(GameObject sender)
	{
		Map m = CsGameRuleMgr.instance.getMap(CurrentRoom.instance.mapid);
		if (m == null || m.status !=1)
		{
			Callboard.Show(83);
			return;
		}
		if (CurrentRoom.instance.isOwner(UserManager.GetUserId()))
		{
			if (CurrentRoom.instance.IsBothSides)
			{
				LinkedList<BattleSidePlayer> ts = CurrentRoom.instance.GetPlayers(1);
				LinkedList<BattleSidePlayer> ps = CurrentRoom.instance.GetPlayers(2);
				if (ts.Count == 0 || ps.Count == 0)
				{
					Callboard.Show(146);
					return;
				}
			}
			if (!CurrentRoom.instance.IsReadyExcept(UserManager.GetUserId()))
			{
				Callboard.Show(147);
				return;
			}
		}
		Ready(!IsReady);
	}
 
	void OnSwitchPrev (GameObject sender)
	{
		if (!IsOwner)
		{
			Callboard.Show(39);
			return;
		}
		
		// Steps back through the maps of the room's game mode, skipping any that are missing or
		// not status 1, then asks for the map change.
		int prevMapId = mapid;
		while (true)
		{
			prevMapId = CsGameRuleMgr.instance.GetPrevMapId(prevMapId, CurrentRoom.instance.gamemode);
			Map m = CsGameRuleMgr.instance.getMap(prevMapId);
			if (m!=null&&m.status==1) break;
		}		
		ChangeMap(prevMapId);
	}
	
	void OnSwitchNext (GameObject sender)
	{
		if (!IsOwner)
		{
			Callboard.Show(39);
			return;
		}
		
		int nextMapId = mapid;
		while (true)
		{
			nextMapId = CsGameRuleMgr.instance.GetNextMapId(nextMapId,CurrentRoom.instance.gamemode);
			Map m = CsGameRuleMgr.instance.getMap(nextMapId);
			if (m!=null&&m.status==1) break;
		}
		
		ChangeMap(nextMapId);
	}
	
	void OnBalance (GameObject sender)
	{}
	
	void OnCutIn(GameObject sender)
	{
	}
	
	void OnAutoAim(GameObject sender)
	{
		// Only an owner who isn't ready may toggle; the button shows the new value at once and the
		// joinable flag is sent back unchanged.
		if (IsReady||!IsOwner) return;
		
		bool nvalb = !CurrentRoom.instance.isAutioAim;
		autoAim.isPressed = nvalb;
		FightManager.ChangeFlags(CurrentRoom.instance.isJoinable,nvalb);
	}
	
	void OnMode(GameObject sender)
	{
		if (!IsOwner) return;
		
		// Mode and player-limit choices come back through the dialog's SelectedMode and
		// SelectedPlayerLimit events.
		ModeSelectDialog d = (ModeSelectDialog)DialogMgr.Load("ModeSelect");
		if (d != null)
		{
			d.SelectedMode += ModeSelected;
			d.SelectedPlayerLimit += PlayerLimited;
			
			if (CurrentRoom.instance.roomInfo != null)
				d.UpdateSelectState(CurrentRoom.instance.roomInfo.gamemode, CurrentRoom.instance.roomInfo.equiplimitid, CurrentRoom.instance.playerLimits);
		}
	}
	
	void OnChat(GameObject sender)
	{
		QuickChat quickChat = (QuickChat)DialogMgr.Load("QuickChat");
		if (quickChat != null)
			quickChat.onSelected += onSelectedQuickChat;
	}
	
	void onSelectedQuickChat(string message)
	{
		GsServer.Instance.Send(new ChatMessageInTeam(CurrentRoom.instance.id, 
			UserManager.GetUserId(), message));
	}

	/// <summary>
	/// Acts only on a real change. If the current map doesn't support the new mode, it moves to
	/// GetNextMapId for that mode; -1 means no such map, so text 103 is shown and nothing changes.
	/// </summary>
	void ModeSelected (int gamemode, int equiplimit)
	{
		RoomInfo roominfo = CurrentRoom.instance.roomInfo;
		if (roominfo != null)
		{
			if (roominfo.gamemode != gamemode || roominfo.equiplimitid != equiplimit)
			{
				if (!CsGameRuleMgr.instance.isGameRuleSurpported(CurrentRoom.instance.mapid, gamemode))
				{
					int id_int = CsGameRuleMgr.instance.GetNextMapId(CurrentRoom.instance.mapid,gamemode);
					if (id_int == -1)
					{
						Callboard.Show(103);
						return;
					}
					roominfo.mapid = id_int;
				}
				roominfo.gamemode = gamemode;
				roominfo.equiplimitid = equiplimit;
				FightManager.ChangeRoom();
				SetModeLabel(gamemode, equiplimit);
			}
		}
	}
	
	void OnChangeTeam (GameObject sender)
	{
		// The target is the reverse of the player's own side, and a result of 4 leaves the side
		// unchanged; a target side already at playerLimits shows text 310.
		int side = CurrentRoom.ReverseSide(CurrentRoom.instance.selfSide);
		if (side != 4)
		{
			int count = CurrentRoom.instance.GetPlayers(side).Count;
			if (count >= CurrentRoom.instance.playerLimits)
				{
					Callboard.Show(310);
					return;
				}
			FightManager.ChangeSide(side,CurrentRoom.instance.id);
		}
	}
    
	void OnTitle(GameObject go)
	{
		if (IsOwner)
		{
            InputModal md = (InputModal)ModalMgr.Load("Input");
            md.SetTitle();
		}
	}
	
	void OnKey(GameObject go)
	{
		if (IsOwner && !CurrentRoom.instance.Locked )
		{
            InputModal md = (InputModal)ModalMgr.Load("Input");
            md.SetKey();
		}
	}
    
	/// <summary>
	/// Rejects a limit below twice the largest side: with 3 players on one side, 3*2 = 6 &gt; 5, so
	/// a limit of 5 is refused with text 104.
	/// </summary>
	void PlayerLimited(int limits)
	{
		RoomInfo roominfo = CurrentRoom.instance.roomInfo;
		
		if (roominfo!=null&&limits!=CurrentRoom.instance.playerLimits)
		{
			if (CurrentRoom.instance.MaxSideMemebers*2 > limits) {
				Callboard.Show(104);
				return;
			}
			
			roominfo.playerlimits = limits;
			FightManager.ChangeRoom();
		}
	}
	
	/// <summary>
	/// Writes the map into the cached room info, then calls FightManager.ChangeRoom; does nothing
	/// before room info exists.
	/// </summary>
	void ChangeMap(int mapid)
	{
		if (CurrentRoom.instance.roomInfo != null) 
		{
			CurrentRoom.instance.roomInfo.mapid =  mapid;
			FightManager.ChangeRoom();
		}
	}
	
	void SetModeLabel(int gamemode, int equiplimit)
	{
		string name = EquipCondition.GetModeName(gamemode,equiplimit);
		modeLabel.text = name;
		
		// The team switch button is shown only in rooms with both sides.
		changeTeam.gameObject.SetActive(CurrentRoom.instance.IsBothSides);
	}
	
	void Ready(bool state)
	{
		FightManager.Ready(state ? 1 : 0,CurrentRoom.instance.id);
	}
    
    /// <summary>
    /// True when no dialog and no form is open; auto-ready countdowns wait for this.
    /// </summary>
    bool IsDialogFormEmpty 
    { 
        get { return DialogMgr.IsEmpty && FormMgr.IsEmpty; } 
    }
    
    bool isCoutDownReady
    {
        get { return enabled && IsDialogFormEmpty && !IsReady; }
    }
	
	/// <summary>
	/// Shows the text with the seconds in brackets, so cd 5 shows 5, 4, 3, 2, 1 a second apart and
	/// then calls Ready(true) at 0. It stops early when the player becomes ready or readyIndex
	/// moves on, and clears readyIndex only if it still holds this run's token.
	/// </summary>
	IEnumerator ReadCountdown(int textid, int cd=5)
	{
		string text = new StringBuilder(TextPool.Get(textid)).Append("({0})").ToString();
		int last = ++readyIndex;
		for (; last == readyIndex && !IsReady; --cd)
		{
            if (cd<=0) {
                Ready(true); 
                break;
            }
            readyLabel.text = string.Format(text, cd);
			yield return new WaitForSeconds(1f);
		}
        
        if (last == readyIndex) readyIndex = 0;
	}
    
    /// <summary>
    /// The else pairs with if (IsOwner): when countdown-ready, an owner starts the countdown only
    /// in a full room, and a non-owner only when not observing.
    /// </summary>
    void OnCountDown()
    { 
        if (isCoutDownReady) if (IsOwner) { 
                                if (CurrentRoom.instance.IsFull) StartCoroutine(ReadCountdown(125));
                            }
        else if (!CurrentRoom.instance.isObserver) StartCoroutine(ReadCountdown(124));
    }
}
