/*
 * A room-settings panel with popups for game mode and player limit, toggles for the auto-open and
 * open-join flags, map stepping and the ready button. Each edit first checks that the local user
 * owns the room, and several also refuse once ready. It then writes the new value into
 * CurrentRoom.instance.roomInfo and calls FightManager.ChangeRoom. onRoomInfoChanged copies room
 * state back into the widgets, the cached flag booleans and the window's map id. Start fills the
 * popup lists, Awake wires the buttons once, and Show, Hide and Toggle drive the panel's
 * TweenTransform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomAdmin : MonoBehaviour
{
    public UIPopupList modes;
    public UIPopupList playerLimits;
    public UIImageButton balanceSwitch;
    public UIImageButton openJoin;
    public GameObject invitePlayerBtn;
    public GameObject openAdminBtn;

    public UIImageButton readyBtn;
    public UILabel readyLabel;

    public GameObject switchNextLevelBtn;
    public GameObject switchPrevLevelBtn;

    /// <summary>
    /// The map currently chosen on this panel: map stepping starts from it, and room updates keep
    /// it in step with CurrentRoom.mapid.
    /// </summary>
    public int selectedmapid = 1;

    RoomWindow window;
    TweenTransform mTweenTransform;
    /// <summary>
    /// Local ready toggle; while it is set, limit and flag edits are refused.
    /// </summary>
    bool isReady;
    bool mVisible;
    /// <summary>
    /// Cached room flag bits; each toggle rebuilds roomInfo.flags from both.
    /// </summary>
    bool AutoOpen = false;
    bool OpenJoinable = false;

    public void Awake()
    {
        mTweenTransform = this.gameObject.GetComponent<TweenTransform>();
        window = NGUITools.FindInParents<RoomWindow>(gameObject);
        UIEventListener.Get(balanceSwitch.gameObject).onClick += onBalanceSwitch;
        UIEventListener.Get(openJoin.gameObject).onClick += onJoin;
        UIEventListener.Get(invitePlayerBtn).onClick += onInvitePlayer;
        UIEventListener.Get(openAdminBtn).onClick += onOpenAdmin;
        UIEventListener.Get(readyBtn.gameObject).onClick += onReady;
        UIEventListener.Get(switchNextLevelBtn).onClick += onSwitchNextLevel;
        UIEventListener.Get(switchPrevLevelBtn).onClick += onSwitchPrevLevel;
    }

    public void OnEnable()
    {
        FightManager.onRoomInfoChanged += onRoomInfoChanged;
        modes.onSelectionChange += OnModeChanged;
        playerLimits.onSelectionChange += OnPlayerLimit;
        // Renders right away only when room info already exists; otherwise the first
        // onRoomInfoChanged does it.
        if (CurrentRoom.instance.roomInfo != null)
        {
            onRoomInfoChanged();
        }
    }

    public void Start()
    {
        List<string> modenames = new List<string>();

        // defaultIndex stays 1 unless a mode's id matches modeid, which is 3 when there is no
        // room. For example, names A, B and C with ids 3, 5 and 7 and a room mode of 5 give index
        // 1, which selects B.
        int defaultIndex = 1;
        int modeid = 3;
        if (CurrentRoom.instance.roomInfo != null)
        {
            modeid = CurrentRoom.instance.roomInfo.gamemode;
            selectedmapid = CurrentRoom.instance.mapid;
            if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
            {
                this.readyLabel.text = TextPool.Get(124);
            }
            else
            {
                this.readyLabel.text = TextPool.Get(125);
            }
            this.readyBtn.isEnabled = true;
        }

        foreach (var mode in CsGameRuleMgr.instance.GetGameModesByNameMap())
        {
            if (mode.Value.id == modeid)
            {
                defaultIndex = modenames.Count;
            }
            modenames.Add(mode.Key);
        }
        
        this.modes.items = modenames;
        this.modes.selection = modenames[defaultIndex];

        List<string> memberlimits = new List<string>();
        foreach (var limit in CsGameRuleMgr.instance.GetLimitByNameMap())
        { 
            memberlimits.Add(limit.Key);
        }

        this.playerLimits.items = memberlimits;
        // The player limit starts at the first entry, and onRoomInfoChanged later replaces it with
        // the room's value.
        this.playerLimits.RawSetSelection(memberlimits[0]);
    }

    public void OnDisable()
    {
        FightManager.onRoomInfoChanged -= onRoomInfoChanged;
        modes.onSelectionChange -= OnModeChanged;
        playerLimits.onSelectionChange -= OnPlayerLimit;
    }

    private void OnModeChanged(string selectVal)
    {
        // Selection changes made by non-owners are ignored and nothing is sent.
        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            return;
        }

        int modeid = CsGameRuleMgr.instance.getMode(selectVal).id;
        CurrentRoom.instance.roomInfo.gamemode = modeid;
        FightManager.ChangeRoom();
    }

    private void OnPlayerLimit(string limit)
    {
        if (this.isReady)
        {
            return;
        }
        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            return;
        }

        CurrentRoom instance = CurrentRoom.instance;
        int nLimit = CsGameRuleMgr.instance.getLimit(limit).limit;
        // The new limit is sent only if it exceeds the current user count and differs from the
        // room's limit. With 3 users, a limit of 4 is sent, while 3 or 2 is ignored.
        if (instance.getUserSize() < nLimit && nLimit != CurrentRoom.instance.playerLimits)
        {
            CurrentRoom.instance.roomInfo.playerlimits = nLimit;
            FightManager.ChangeRoom();
        }
    }

    public void onBalanceSwitch(GameObject sender)
    {
        if (this.isReady)
        {
            return;
        }

        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            return;
        }

        AutoOpen = !AutoOpen;

        // Flags are rebuilt from the two booleans only, so toggling auto-open keeps the open-join
        // bit. With OpenJoinable true and AutoOpen becoming true, the result is OPEN_JOINABLE_FLAG
        // | AUTO_OPEN_FLAG.
        int flags = OpenJoinable ? CurrentRoom.OPEN_JOINABLE_FLAG : 0;
        if (AutoOpen)
        {
            flags |= CurrentRoom.AUTO_OPEN_FLAG;
        }

        balanceSwitch.isPressed = AutoOpen;
        CurrentRoom.instance.roomInfo.flags = flags;

        FightManager.ChangeRoom();
    }

    public void onJoin(GameObject sender)
    {
        if (this.isReady)
        {
            return;
        }

        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            return;
        }

        OpenJoinable = !OpenJoinable;

        // Mirrors onBalanceSwitch: it keeps the auto-open bit and flips only the open-join bit.
        int flags = AutoOpen ? CurrentRoom.AUTO_OPEN_FLAG : 0;
        if (OpenJoinable)
        {
            flags |= CurrentRoom.OPEN_JOINABLE_FLAG;
        }

        openJoin.isPressed = OpenJoinable;
        CurrentRoom.instance.roomInfo.flags = flags;

        FightManager.ChangeRoom();
    }

    void onReady(GameObject sender)
    {
        var map = CsGameRuleMgr.instance.getMap(CurrentRoom.instance.mapid);

        // Ready is refused unless the room's map exists and has status 1.
        if (map == null || map.status != 1)
        {
            Callboard.Show(83);
            return;
        }

        // Owners must pass the player checks on sides 1 and 2 before toggling ready, while other
        // users toggle directly.
        if (CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            int bluePlayers = 0;
            int redPlayers = 0;
            int spectators = 0;
            LinkedList<BattleSidePlayer> players;

            players = CurrentRoom.instance.GetPlayers(1);

            foreach (var player in players) // bluePlayers
            {
                // The mask 1 + 4 counts a player if either bit is set.
                if ((player.playerInfo.flags & (1 + 4)) != 0)
                {
                    bluePlayers++;
                }
            }

            // spectators accumulates the full size of both sides, not only the players without
            // those bits.
            spectators += players.Count;

            players = CurrentRoom.instance.GetPlayers(2);
            foreach (var player in players) // redPlayers
            {
                if ((player.playerInfo.flags & (1 + 4)) != 0)
                {
                    redPlayers++;
                }
            }

            spectators += players.Count;

            // Each side needs at least one player with those bits.
            if (bluePlayers == 0 || redPlayers == 0)
            {
                Callboard.Show(146);
                return;
            }
            // The owner may start only when every other player on both sides has bit 1 or 4 set;
            // the owner alone may lack them. Example: 3 blue + 2 red with 5 players in total
            // passes only if at least 4 of them have those bits.
            if ((bluePlayers + redPlayers) < (spectators - 1))
            {
                Callboard.Show(147);
                return;
            }
        }

        // The toggle is sent as 1 for ready and 0 for not ready.
        isReady = !isReady;

        int uiflag = 0;
        if (isReady)
        {
            uiflag = 1; // ready
        }
        FightManager.Ready(uiflag, CurrentRoom.instance.id);
    }

    void onSwitchNextLevel(GameObject sender)
    {
        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            Callboard.Show(39);
            return;
        }

        // Walks forward through the rule map list from the selected map, skipping entries whose
        // map is missing or not at status 1. It stops on the first usable map, which becomes the
        // room's map.
        var mapNode = CsGameRuleMgr.instance.GetNodeMap(selectedmapid);

        CurrentRoom room = CurrentRoom.instance;

        LinkedListNode<int> nextMapNode;
        while (true)
        {
            nextMapNode = CsGameRuleMgr.instance.GetNextMap(mapNode);
            var nextmap = CsGameRuleMgr.instance.getMap(nextMapNode.Value);

            selectedmapid = nextMapNode.Value;
            if (nextmap != null && nextmap.status == 1)
            {
                break;
            }
            mapNode = nextMapNode;
        }

        selectedmapid = nextMapNode.Value;
        room.roomInfo.mapid = selectedmapid;
        FightManager.ChangeRoom();
    }

	void onSwitchPrevLevel(GameObject sender)
	{
        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            Callboard.Show(39);
            return;
        }

        // The same walk as onSwitchNextLevel, but backwards via GetPrevMap.
        var mapNode = CsGameRuleMgr.instance.GetNodeMap(selectedmapid);

        CurrentRoom room = CurrentRoom.instance;

        LinkedListNode<int> prevMapNode;
        while (true)
        {
            prevMapNode = CsGameRuleMgr.instance.GetPrevMap(mapNode);
            var prevmap = CsGameRuleMgr.instance.getMap(prevMapNode.Value);

            selectedmapid = prevMapNode.Value;
            if (prevmap != null && prevmap.status == 1)
            {
                break;
            }
            mapNode = prevMapNode;
        }

        selectedmapid = prevMapNode.Value;
        room.roomInfo.mapid = selectedmapid;
        FightManager.ChangeRoom();
	}

    public IEnumerator delayedswitchLevel(int id)
    {
        // Waits one frame before pushing selectedmapid to the window.
        yield return 0;

        window.mapid = selectedmapid;
    }

    public void onRoomInfoChanged()
    {
        selectedmapid = CurrentRoom.instance.mapid;
        window.mapid = selectedmapid;

        // RawSetSelection sets the shown popup values from the room's mode and limit.
        this.modes.RawSetSelection(CsGameRuleMgr.instance.getMode(CurrentRoom.instance.gamemode).name);
        this.playerLimits.RawSetSelection(CsGameRuleMgr.instance.GetMemberLimit(CurrentRoom.instance.playerLimits).name);

        // Flags are read back so the next toggle rebuilds from the room's actual state.
        AutoOpen = ((CurrentRoom.instance.flags & CurrentRoom.AUTO_OPEN_FLAG) > 0);
        OpenJoinable = ((CurrentRoom.instance.flags & CurrentRoom.OPEN_JOINABLE_FLAG) > 0);

        // Non-owners see text 124 and the owner sees text 125, and the button is enabled either
        // way.
        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            readyBtn.isEnabled = true;
            readyLabel.text = TextPool.Get(124);
            return;
        }
        else
        {
            readyLabel.text = TextPool.Get(125);
        }

        readyBtn.isEnabled = true;
    }

    public void Toggle()
    {
        // mVisible picks the tween direction: true plays forward and false plays in reverse.
        mVisible = !mVisible;

        mTweenTransform.Play(mVisible);
    }
    public void Show()
    {
        // Resets local state for a fresh room: not ready, auto-open off, open-join on and no map
        // selected (-1).
        isReady = false;

        mVisible = true;
        AutoOpen = false;
        OpenJoinable = true;
        selectedmapid = -1;
        mTweenTransform.Play(true);
    }
    public void Hide()
    {
        mVisible = false;
        mTweenTransform.Play(false);
    }

    public void onInvitePlayer(GameObject sender)
    {
    }

    public void onOpenAdmin(GameObject sender)
    {
        // Non-owners get notice 39 instead of the panel.
        if (!CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            Callboard.Show(39);
        }
        else
        {
            Toggle();
        }
    }
}
