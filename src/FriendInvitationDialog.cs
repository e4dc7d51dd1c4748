/*
 * Lists the player's friends and sends an invitation to the selected one. The invitation goes to
 * the rank group when isRank is set and to the current room otherwise.
 */
using UnityEngine;
using System.Collections;

public class FriendInvitationDialog : RenderableDialog
{
	public FriendListMgr list;
	public GameObject close;
	public GameObject invite;
	public bool isRank = false;
	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(close).onClick += OnClose;
		UIEventListener.Get(invite).onClick += OnInvite;
	}

	public void OnClose(GameObject sender)
	{
		DialogMgr.Hide(this,false);
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		StartCoroutine (Render ());
	}

	protected override IEnumerator RenderTask ()
	{
		yield return 0;
		list.SetDataSouce (FriendManager.getFriends ());
		yield return StartCoroutine (list.RenderTask ());
	}

	public void OnInvite(GameObject sender)
	{
		if (list.selectedItem != null) {
            FriendStatus data = list.selectedItem.data;
            // A friend who is already in the rank group or the room gets a notice instead of an
            // invitation.
            if (isRank)
            {
                if(RankManager.contains(data.roleid))
                {
                    Callboard.Show(86);
                    return;
                }
                Callboard.Show(139);
                RankManager.RankInvite(data.roleid);
            }
            else
            {
                if (CurrentRoom.instance.isExist(data.roleid))
                {
                    Callboard.Show(34);
                    return;
                }
                Callboard.Show(139);
                FightManager.Invite(list.selectedItem.data.roleid, CurrentRoom.instance.id);
            }
		} else {
			Callboard.Show (35);
		}
	}

	public override void OnDisable ()
	{
		base.OnDisable ();
        // isRank is cleared on disable, so a caller wanting a rank invitation must set it again
        // each time the dialog is shown.
        isRank = false;
	}
}
