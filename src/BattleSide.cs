/*
 * Drives one side of a battle room's member list. Render fills member slots with the given
 * players, then empty placeholders up to half the room's player limit, and hides any further slots
 * that were still shown. Awake wires each slot's add button to a side-switch request and each
 * player card to opening a dialog about that player. onRoomMessage routes a chat line to the slot
 * whose roleid matches.
 */
using UnityEngine;

public class BattleSide : MonoBehaviour
{
    public MemberSideItem[] members;
    public int sideid = 0;

    public void Awake()
    {
        foreach (MemberSideItem m in members)
        {
            // Clicking a slot's add button asks to move the local player to this side; the handler
            // ignores the click when the player is already on it.
            UIEventListener.Get(m.addPlayer.gameObject).onClick += onChangeSide;
            UIEventListener.Get(m.playerCard.gameObject).onClick += onSetPlayer;
        }
    }

    public void Reset()
    {
        foreach (MemberSideItem item in members)
        {
            if (item != null)
                NGUITools.SetActive(item.gameObject, false);
        }
    }

    void onSetPlayer(GameObject sender)
    {
        // The clicked card's parent must carry the MemberSideItem; clicking your own card does
        // nothing.
        MemberSideItem item = sender.transform.parent.GetComponent<MemberSideItem>();
        int roleId = UserManager.GetUserId();
        if (item.roleid != roleId)
        {
            BattleRoomDialog dialog = (BattleRoomDialog)DialogMgr.Load("BattleRoomDialog");
            dialog.SetTarget(item.roleid, false);
        }
    }

    void onChangeSide(GameObject sender)
    {
        if (CurrentRoom.instance.selfSide != sideid)
            FightManager.ChangeSide(this.sideid, CurrentRoom.instance.id);
    }

    public void Render(BattleSidePlayer[] players)
    {
        // Each side holds half the room: a limit of 8 gives 4 visible slots, filled with players
        // first and then with null placeholders.
        int sideLimits = CurrentRoom.instance.playerLimits / 2;
        int i = 0;
        foreach (BattleSidePlayer data in players)
        {
            MemberSideItem item = this.members[i++];
            if (!item.gameObject.activeSelf) NGUITools.SetActive(item.gameObject, true);
            item.StartCoroutine(item.Render(data));
        }

        while (i < sideLimits)
        {
            MemberSideItem item = this.members[i++];
            if (!item.gameObject.activeSelf) NGUITools.SetActive(item.gameObject, true);
            item.StartCoroutine(item.Render(null));
        }

        while (i < this.members.Length)
        {
            MemberSideItem item = this.members[i];
            // Hiding stops at the first inactive slot, so only a run of active slots directly
            // after the visible ones is turned off.
            if (!item.gameObject.activeSelf) break;
			NGUITools.SetActive(this.members[i++].gameObject, false);
        }
    }

    public bool onRoomMessage(int roleId, string content)
    {
        // False means no slot on this side shows that role.
        foreach (MemberSideItem item in members)
        {
            if (item.roleid == roleId)
            {
                item.chatObject.SetText(content);
                return true;
            }
        }
        return false;
    }
}

public class BattleSidePlayer
{
    public int roleid;
    public com.syvanex.fight.PlayerInfo playerInfo;
}
