/*
 * Player context menu for either a ranking session or a fight room, chosen by isRank in SetTarget.
 * SetTarget must run first: it stores the target, works out isAssistant and sets the assist label.
 * The handlers add friends, kick, view equipment or toggle invite rights. Each guards its action
 * with CheckKick or CheckOwner, checks that the target is still present (message 33 if not) and
 * hides the dialog afterwards. OnDisable resets isRank.
 */
using UnityEngine;
using com.syvanex.fight;
public class BattleRoomDialog : Dialog {

    [HideInInspector]
    public int roleid = 0;

    [HideInInspector]
    public bool isRank = false;

    public UILabel assist;

    private bool isAssistant = false;

    /// <summary>
    /// isAssistant is true only when the target is not the owner and the ranking or room reports it
    /// can be invited. The label shows concept 60 in that case and 59 otherwise.
    /// </summary>
    public void SetTarget(int id,bool ranking) 
    {
        roleid = id;
        isRank = ranking;
        if (isRank) 
        {
            isAssistant = !RankManager.IsOwner(roleid) && RankManager.canInvited(roleid);
        }
        else
        {
            isAssistant = !CurrentRoom.instance.isOwner(roleid) && CurrentRoom.instance.CanInvited(roleid);
        }
        assist.text = TextPool.GetConcept(isAssistant ? 60 : 59);
    }

    //加入好友//
    public void onAddFriend() 
    {
        // An existing friend gets message 32 instead of a new request; the dialog closes either
        // way.
        if (!FriendManager.isFriend(roleid))
        {
            FriendManager.Request(roleid);
        }
        else 
        {
            Callboard.Show(32);
        }
        DialogMgr.Hide(this);
    }

    //剔除//
    public void onKick()
    {
        // CheckKick shows its own refusal message, so returning here leaves the dialog open.
        if (!CheckKick())return;

        if (isRank) 
        {
            if (RankManager.contains(roleid))
            {
                RankManager.Kickout(roleid);
            }
            else 
            {
                Callboard.Show(33);  //玩家不在排行榜中//
            }
        }
        else 
        {
            if (CurrentRoom.instance.isExist(roleid))
            {
                FightManager.Kickout(CurrentRoom.instance.id, roleid);                
            }
            else
            {
                Callboard.Show(33);  //玩家不在房间中//
            }
        }

        DialogMgr.Hide(this);
    }

    //查看装备//
    public void onCheckEquipInfo()
    {
        // Unlike the other handlers, this one leaves the dialog open.
        ViewManager.View(roleid);
    }

    //动态提升战局//
    public void onUpgrade() 
    {
        // Only the session owner may toggle invite rights; CheckOwner reports refusal itself.
        if (!CheckOwner()) return;

        if (isRank)
        {
            if (RankManager.contains(roleid)) 
            {
                // Passes 0 when isAssistant is true and 1 otherwise, so the value tracks the label
                // chosen in SetTarget.
                RankManager.EnableRankInvite(roleid,isAssistant?0:1);
            }
            else 
            {
                Callboard.Show(33);  //玩家不在排行榜中//
            }
        }
        else 
        {
            if (CurrentRoom.instance.isExist(roleid))
            {
                FightManager.EnableInvite(roleid, isAssistant ? 0 : 1, CurrentRoom.instance.id);
            }
            else 
            {
                Callboard.Show(33);  //玩家不在房间中//
            }
        }
        DialogMgr.Hide(this);
    }

    /// <summary>
    /// Ranking mode asks RankManager.isOwner() with no id, while room mode compares the current
    /// user's id with the room owner. Any failure shows message 38 and returns false.
    /// </summary>
    private bool CheckOwner() 
    {
        if (isRank) 
        {
            if (RankManager.isOwner())
            {
                return true;
            }
        }
        else 
        {
            if (CurrentRoom.instance.isOwner(UserManager.GetUserId()))
            {
                return true;
            }            
        }
        Callboard.Show(38);  //只有战局创建者才能操作//
        return false;
    }

    /// <summary>
    /// The checks run in order and the first match decides. Owner means allowed; a non-member gets
    /// 513; targeting the owner gets 514; a target with monthcard above 0 gets 512; otherwise the
    /// kick is allowed. For example, a member kicking a non-owner with monthcard 0 passes.
    /// </summary>
    private bool CheckKick() 
    {
        if (isRank)
        {
            if (RankManager.isOwner()) return true;  //战局创建者可以剔除任何人//

            if (!UserManager.IsMember)
            {
                Callboard.Show(513); //不是包月会员无法剔除别人//
                return false;
            }

            if (RankManager.IsOwner(roleid))
            {
                Callboard.Show(514);  //不能剔除邀请人//
                return false;
            }

            RankPlayerInfo playerinfo = RankManager.GetPlayerInfo(roleid);
            if (playerinfo != null && playerinfo.monthcard > 0)
            {
                Callboard.Show(512);  //不能剔除包月会员//
                return false;
            }
        }
        else 
        {
            if (CurrentRoom.instance.isOwner(UserManager.GetUserId())) return true;

            if (!UserManager.IsMember) 
            {
                Callboard.Show(513); //不是包月会员无法剔除别人//
                return false;
            }

            if (CurrentRoom.instance.isOwner(roleid)) 
            {
                Callboard.Show(514);  //不能剔除邀请人//
                return false;
            }

            // A null player record skips the monthcard check, so the kick is allowed.
            BattleSidePlayer playerinfo = CurrentRoom.instance.getUserInfo(roleid);
            if (playerinfo != null && playerinfo.playerInfo.prop.monthcard > 0)
            {
                Callboard.Show(512);  //不能剔除包月会员//
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// isRank falls back to room mode while hidden; roleid and isAssistant keep their values until
    /// SetTarget runs again.
    /// </summary>
    public override void OnDisable()
    {
	    base.OnDisable();
        isRank = false;
    }
}
