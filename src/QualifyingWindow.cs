/*
 * Team window for a ranked match when RankManager.RankType is 0, or a friendship match when it is
 * 1. OnEnable fills the texts for that type, subscribes to team sync and window changes, and
 * disables the main toolbar. OnDisable reverses these steps. Each team sync stops any partial
 * render and starts RenderTask again, which clears every slot and then fills one slot per player
 * per frame. Any window change resets the current room and rank data and hides an open
 * RankMatchDialog.
 */
using com.syvanex.fight;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QualifyingWindow: Window 
{
	public QualifyingMember[] itemSlots;
	public UIImageButton ready = null;
	public UIImageButton invite = null;
	public UIImageButton rule = null;
	public UILabel title = null;
	public UILabel note = null;
	public UILabel score = null;
	public UILabel remain = null;
	public GameObject rankTitle;
	public GameObject matchTitle;

	/// <summary>快速加入时发送，加入失败就不重连了</summary>
	[HideInInspector]
	public bool isQuickJoin;

	static void onReady(GameObject sender)
	{
		RankManager.Ready();
	}

	static void onInvite(GameObject sender)
	{
        // A team holds at most four players, so invites stop at four.
        if (RankManager.rankplayers.Count >= 4)
        {
            Callboard.Show(CallMsgID.TeamIsFull);
            return;
        }
		GiftPersonDialog.style = GiftPersonDialog.Style.Invite_Rank;
		DialogMgr.Load("GiftSelectPerson");
	}

	static void OnRule(GameObject sender)
	{
		// RankType values other than 0 and 1 show no help.
		switch (RankManager.RankType)
		{
			case 0:       //天梯赛
				HelpDialog.Help(HelpDialog.Type.Qualifying);
				break;

			case 1:
				HelpDialog.Help(HelpDialog.Type.Friendship);
				break;
		}
	}

	public override void Awake()
	{
		base.Awake();

        UIEventListener.Get(ready.gameObject).onClick += onReady;
		UIEventListener.Get (invite.gameObject).onClick += onInvite;
		UIEventListener.Get (rule.gameObject).onClick += OnRule;

		title.lineWidth = 0;
	}

	void onRankChanged()
	{
		// Stopping first keeps a half-finished render from running alongside the new one.
		StopAllCoroutines();
		if (IsPrepared())
		{
			StartCoroutine(Render());
		}
	}

	protected override IEnumerator RenderTask()
	{
		foreach (QualifyingMember item in itemSlots)
		{
			item.Clear();
		}

		RankPlayerInfo[] items = RankManager.rankplayers.ToArray();
		int rank = items.Length;

		// Precondition: itemSlots has at least as many entries as rankplayers; player i goes to
		// slot i.
		for (int i = 0; i < rank; i++)
		{
			QualifyingMember item = itemSlots[i];
			item.SetDataSource(items[i]);

			item.StartCoroutine(item.Render());
			// Yields one frame between slots.
			yield return 0;
		}
	}

	public void OnEnable()
	{
        // For any other RankType, the texts are left as they were, but the subscriptions still
        // happen.
        switch (RankManager.RankType)
        {
		case 0:
			title.text = TextPool.GetConcept (CS.CONCEPT.RANK_TITLE);
			note.text = TextPool.Get (CS.BATTLE.RANK_SCORE_INFO);
			score.text = TextPool.Get (CS.BATTLE.RANK_SCORE, UserManager.RankPoint);
			remain.text = string.Empty;
			rankTitle.SetActive(true);
			matchTitle.SetActive(false);
                break;
            
            case 1:
			title.text = TextPool.GetConcept (CS.CONCEPT.FRIENDSHIP_TITLE);
			note.text = TextPool.Get (CS.BATTLE.FRIENDSHIP_SCORE_INFO);
			score.text = TextPool.Get (CS.BATTLE.MATCH_SCORE, FightManager.MatchPoint);
			remain.text = TextPool.Get (CS.BATTLE.MATCH_REMAIN, FightManager.MatchRemain);
			rankTitle.SetActive(false);
			matchTitle.SetActive(true);
                break;
        }

		RankManager.onSynRankTeamInfo += onRankChanged;
		WindowMgr.onWindowChanged += onWindowChanged;
		MainUI.mainUI.SetToolbarEnableStates(false);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		RankManager.onSynRankTeamInfo -= onRankChanged;
		WindowMgr.onWindowChanged -= onWindowChanged;
		MainUI.mainUI.SetToolbarEnableStates(true);

		// Deactivating the slots fires their OnDisable, which clears each slot and removes its
		// rank listener.
		foreach (QualifyingMember item in itemSlots)
			item.gameObject.SetActive(false);

		// The quick-join flag applies only to one opening of the window.
		isQuickJoin = false;
	}

	void onWindowChanged(Window window)
	{
		CurrentRoom.Reset();
		RankManager.Clear();

		RankMatchDialog dialog = DialogMgr.currentDialog as RankMatchDialog;
		if (dialog != null)
		{
			DialogMgr.Hide(dialog, false);
		}
	}
}
