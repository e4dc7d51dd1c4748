/*
 * Draws one member slot of a room side from a BattleSidePlayer. A null player shows the add-player
 * button. Otherwise the card gets the owner icon, medals, name, level, VIP, ready and month-card
 * state, and then the head and rank textures are loaded one after the other. Render is a coroutine
 * that the caller starts. The roleid it stores lets OnRankChanged, hooked to
 * UserManager.RankChange while the object is enabled, redraw the level and rank only for the slot
 * showing the matching user.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MemberSideItem : MonoBehaviour
{
    public TeamChatMessage chatObject;
    public UIImageButton addPlayer;
    public PlayerCard playerCard;
    public MedalStatics medalGroup;

    internal static readonly Color grayColor = new Color(0.39f, 0.39f, 0.39f, 1.0f);

    public void OnEnable()
    {
        chatObject.gameObject.SetActive(false);

        // Subscribed in OnEnable and removed in OnDisable, so a disabled or destroyed slot stops
        // receiving rank events.
        UserManager.RankChange += OnRankChanged;
    }

    public void OnDisable()
    {
        UserManager.RankChange -= OnRankChanged;

        // Checked because OnDisable also runs during teardown, when the chat object may already be
        // destroyed.
        if (chatObject != null && chatObject.gameObject != null)
        {
            chatObject.gameObject.SetActive(false);
        }
    }

    void OnRankChanged()
    {
        // Only a slot whose roleid passes UserManager.isOwner reacts, and only when userInfo.pro
        // is present to read the new rank from.
        if (UserManager.isOwner(roleid) && UserManager.userInfo.pro != null)
        {
            StartCoroutine(RenderRank(UserManager.userInfo.pro.rank));
        }
    }

    public int roleid
    {
        get;
        private set;
    }

    public IEnumerator Render(BattleSidePlayer player)
    {
        if (player == null)
        {
			playerCard.rank.mainTexture = null;
			playerCard.head.mainTexture = null;
			NGUITools.SetActive(playerCard.gameObject, false);
			NGUITools.SetActive(addPlayer.gameObject, true);
            // -1 marks the slot as empty for later rank-change checks.
            roleid = -1;
        }
        else
        {
            roleid = player.roleid;

            // The room-creator check comes from CurrentRoom, and every branch that is not the
            // creator ends with the owner icon hidden.
            bool isOwner = CurrentRoom.instance.isOwner(player.roleid);

            if (isOwner)
            {
                playerCard.ownerState.spriteName = "Icon_RoomCreator";
				NGUITools.SetActive(playerCard.ownerState.gameObject, true);
            }
            else
            {
                if (CurrentRoom.instance.CanInvited(player.roleid))
                {
                    playerCard.ownerState.spriteName = "Icon_assistant";
                    NGUITools.SetActive(playerCard.ownerState.gameObject, false);
                }
                else
                {
                    NGUITools.SetActive(playerCard.ownerState.gameObject, false);
                }
            }

			medalGroup.gameObject.SetActive(true);
			medalGroup.SetCount(UserManager.GetMetalCount(player.playerInfo.prop.medals));

			playerCard.gameObject.SetActive(true);
			addPlayer.gameObject.SetActive(false);

            playerCard.playerName.gameObject.SetActive(true);
            playerCard.playerName.text = player.playerInfo.prop.name;
            // The colour uses UserManager.isOwner, which is a different test from the room-creator
            // check above.
            playerCard.playerName.color = UserManager.isOwner(player.roleid) ? Colors.Hero : Color.white;
            
            playerCard.level.text = string.Format("LV.{0}", player.playerInfo.prop.rank);
            
            playerCard.vipLevel.SetLevel(player.playerInfo.prop.vipstatus,false,true);


            bool ready = CurrentRoom.instance.isReady(player.playerInfo);
            playerCard.ready.gameObject.SetActive(ready);

            if (playerCard.monthCard != null)
            {
                playerCard.monthCard.SetActive(player.playerInfo.prop.monthcard > 0);
            }

            {
                string iconPath = CsUserLogoMgr.instance.GetIconPath(player.playerInfo.prop.iconid);
                var loader = WindowMgr.current.loader;
                // Yields until the loader finishes so that getResource finds the texture, and the
                // head is shown before the rank load begins.
                yield return loader.Load(iconPath, true);
                Texture2D headIcon = AssetLoader.getResource<Texture2D>(iconPath);
                playerCard.head.mainTexture = headIcon;
				NGUITools.SetActive(playerCard.head.gameObject, true);


                // For the user that UserManager.isOwner matches, the live userInfo.pro rank wins
                // over the room copy. For example, pro.rank 12 with prop.rank 11 picks the rank-12
                // icon, while the level label above still shows prop.rank.
                int rank = (UserManager.isOwner(player.roleid) && UserManager.userInfo.pro != null) ? UserManager.userInfo.pro.rank : player.playerInfo.prop.rank;
                string rankIconPath = CsRankMgr.instance.getRankIconPath(rank);
                yield return loader.Load(rankIconPath, true);
                Texture2D rankIcon = AssetLoader.getResource<Texture2D>(rankIconPath);
                playerCard.rank.mainTexture = rankIcon;
				NGUITools.SetActive(playerCard.rank.gameObject, true);
            }
        }
    }

    IEnumerator RenderRank(int rank)
    {
        {
            // Waits one frame, then reloads only the level text and the rank texture, leaving the
            // rest of the card as Render set it.
            yield return 0;

            playerCard.level.text = string.Format("LV.{0}", rank);

            string rankIconPath = CsRankMgr.instance.getRankIconPath(rank);
            var loader = WindowMgr.current.loader;
            yield return loader.Load(rankIconPath, true);
            Texture2D rankIcon = AssetLoader.getResource<Texture2D>(rankIconPath);
            playerCard.rank.mainTexture = rankIcon;
        }
    }
}
