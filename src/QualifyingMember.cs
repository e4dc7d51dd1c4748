/*
 * One player slot of a qualifying team. SetDataSource stores a RankPlayerInfo, and the Render
 * coroutine either fills the card or clears it to the empty-slot text. While enabled, the slot
 * listens to UserManager.RankChange and reloads the rank icon when its player is the current user.
 * Clicking an empty slot opens the invite picker if inviting is allowed; clicking another player's
 * slot opens BattleRoomDialog.
 */
using com.syvanex.fight;
using UnityEngine;
using System.Collections;

public class QualifyingMember : MonoBehaviour 
{
	public UILabel NoPlayer;				//如果列表时为空显示的文本
	public PlayerCard player = null;
	public MedalStatics medalStatics;

	/// <summary>
	/// Null marks an empty slot; Clear sets it back to null.
	/// </summary>
	RankPlayerInfo mData;

	public void SetDataSource(RankPlayerInfo data)
	{
		mData = data;
	}

	public void OnDisable()
	{
		Clear();

		UserManager.RankChange -= OnRankChanged;
	}

	public void OnEnable()
	{
		UserManager.RankChange += OnRankChanged;
	}

	void OnRankChanged()
	{
		if (mData != null && UserManager.isOwner(mData.roleid))
		{
			StartCoroutine(RenderRank());
		}
	}

	IEnumerator RenderRank()
	{
		// Waits one frame before reading the rank.
		yield return 0;

		int rank = Rank; 
		string path = CsRankMgr.instance.getRankIconPath(rank);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true);

		player.rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	public void Clear()
	{
		NGUITools.SetActive(player.ownerState.gameObject, false);
		player.gameObject.SetActive(false);
		NoPlayer.gameObject.SetActive(true);

		mData = null;
	}

	public IEnumerator Render()
	{
		if (mData == null)
		{
			Clear();
			yield break;
		}

        // The owner gets the creator icon, an invitable member gets the assistant icon, and others
        // get none.
        bool isOwner = RankManager.IsOwner(mData.roleid);
		if (isOwner)
		{
            player.ownerState.spriteName = "Icon_RoomCreator";
			NGUITools.SetActive(player.ownerState.gameObject,true);
		}
		else if (mData.inviteble != 0)
		{
            player.ownerState.spriteName = "Icon_assistant";
			NGUITools.SetActive(player.ownerState.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(player.ownerState.gameObject, false);
		}

		medalStatics.SetCount(UserManager.GetMetalCount(mData.medals));

		player.gameObject.SetActive(true);
		NoPlayer.gameObject.SetActive(false);

		player.playerName.text = mData.name;

		RenderVIPStatus(mData.vipstatus);

		string path = CsUserLogoMgr.instance.GetIconPath(mData.iconid);
		AssetLoader loader = WindowMgr.current.loader;
		// The head icon loads fully before the rank icon is requested.
		yield return loader.Load(path, true);

		Texture2D tex = AssetLoader.getResource<Texture2D>(path);
		player.head.mainTexture = tex;
		NGUITools.SetActive(player.head.gameObject, true);

		int rank = Rank;
        path = CsRankMgr.instance.getRankIconPath(rank);
		loader = WindowMgr.current.loader;
		yield return loader.Load(path, true);

		tex = AssetLoader.getResource<Texture2D>(path);
		player.rank.mainTexture = tex;
		NGUITools.SetActive(player.rank.gameObject, true);
	}

	int Rank
	{
		get
		{
            // Needs mData set. For the current user with profile data, it returns the profile
            // rank; otherwise it returns the rank stored in mData.
            return UserManager.isOwner(mData.roleid) && UserManager.userInfo.pro != null ? UserManager.userInfo.pro.rank : mData.rank;
		}
	}

	public void Awake() 
	{
		UIEventListener.Get(gameObject).onClick += Invite;
	}

	void Invite(GameObject sender)
	{
		if (mData == null)
		{
			if (RankManager.CanInvited)
			{
				GiftPersonDialog.style = GiftPersonDialog.Style.Invite_Rank;
				DialogMgr.Load("GiftSelectPerson");
			}
		}
		else if (mData.roleid != UserManager.GetUserId())
		{
			BattleRoomDialog dialog = (BattleRoomDialog)DialogMgr.Load("BattleRoomDialog");
			dialog.SetTarget(mData.roleid, true);
		}
	}

	void RenderVIPStatus(int vipStatus)
	{
		if (this.player.vipLevel != null)
		{
			this.player.vipLevel.SetLevel(vipStatus, false, true);
		}
	}
}
