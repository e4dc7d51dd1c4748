/*
 * Dialog that shows a single incoming room invitation or ranked invitation and answers it. While
 * enabled it listens for invites, which replace the list contents with the new invitation and
 * rerender. A successful join closes the dialog and opens the room window. Agree and ignore both
 * act on the currently selected list item and then hide the dialog.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class GameInvitation : RenderableDialog
{
    public InviteListMgr list;

    public override void OnEnable()
    {
        base.OnEnable();
        FightManager.onInvite += this.OnInvite;
        FightManager.onJoinSuccess += this.OnJoinRoom;
        RankManager.onRankInvite += this.OnRankInvite;
    }

    protected override IEnumerator RenderTask()
    {
        yield return StartCoroutine(list.RenderTask());
    }

    public void OnInvite(BattleInvitationItemData data)
    {
        list.SetDataSouce(new BattleInvitationItemData[] { data });
        StartCoroutine(Render());
    }

    public void OnRankInvite(BattleInvitationItemData data)
    {
        list.SetDataSouce(new BattleInvitationItemData[] { data });
        StartCoroutine(Render());
    }

    public void onAgree()
    {
        BattleInvitationItemData data = list.selectedItem.data;
        // A non-negative qualifying value marks a ranked invite, which is accepted by role;
        // otherwise the room is joined with the invite's password.
        if (data.qualifying >= 0)
        {
            RankManager.RankInviteResp(true, data.roleid);
        }
        else
        {
            FightManager.JoinRoomPassword(data.roomid, data.password);
        }

        DialogMgr.Hide(this);
    }

    public void onIgnore()
    {
        BattleInvitationItemData data = list.selectedItem.data;
        // Declines are routed by game mode; any other mode sends no reply but still closes the
        // dialog.
        switch (data.gamemode)
        {
            case (int)GameMode.QUALIFYING:
                RankManager.RankInviteResp(false, data.roleid);
                break;
            case (int)GameMode.NORMAL:
                FightManager.Reject(data.roleid);
                break;
        }
        DialogMgr.Hide(this);
    }
    
    public void OnJoinRoom()
    {
        DialogMgr.Hide(this);
        WindowMgr.LoadWindow("RoomWindow");
    }

    public override void OnDisable()
    {
        base.OnDisable();
        FightManager.onInvite -= this.OnInvite;
        FightManager.onJoinSuccess -= this.OnJoinRoom;
        RankManager.onRankInvite -= this.OnRankInvite;
    }
}
