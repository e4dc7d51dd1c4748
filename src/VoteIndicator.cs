/*
 * Shows a vote panel with the target, reason, initiator, tally and a countdown, and sends the
 * local player's choice to VoteManager. Instance publishes the live object from Awake to
 * OnDestroy. The counting flag links the parts: Show starts the countdown once per vote,
 * VoteChange updates the tally only while counting, and the countdown ends in Hide, which clears
 * the flag.
 */
using System.Collections;
using UnityEngine;

public class VoteIndicator : MonoBehaviour
{
	public GameObject panel;
	public UILabel target;
	public UILabel reason;
	public UILabel launch;
	public UILabel state;
	public UILabel remain;
	public UIButton agree;
	public UIButton refuse;

	public static VoteIndicator Instance { get; private set; }

	private bool counting = false;

	public void Awake()
	{
		Instance = this;
		UIEventListener.Get(agree.gameObject).onClick += OnAgree;
		UIEventListener.Get(refuse.gameObject).onClick += OnRefuse;
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Show(string tname, int tside, int treason, string lname, int time, int kickId, int voteId)
	{
		panel.SetActive(true);
		target.text = TextPool.Get(520, tname, GetCampConcept(tside)); // 对象
		reason.text = TextPool.Get(521, TextPool.GetConcept(treason)); // 原因
		launch.text = TextPool.Get(522, lname); // 发起人
		state.text = TextPool.Get(523, VoteManager.Accepts, VoteManager.Rejects);
		int self = UserManager.GetUserId();
		// The kicked player and the initiator cannot vote, so their buttons are hidden.
		if (self == kickId || self == voteId)
		{
			agree.gameObject.SetActive(false);
			refuse.gameObject.SetActive(false);
		}
		else
		{
			agree.gameObject.SetActive(true);
			refuse.gameObject.SetActive(true);
			// Buttons are re-enabled only for a fresh vote, so a repeated Show keeps a cast choice
			// locked.
			if (!counting)
			{
				agree.isEnabled = refuse.isEnabled = true;
			}
		}
		if (!counting)
		{
			counting = true;
			StartCoroutine(TimeCountdown(time));
		}
	}

	public void Hide()
	{
		panel.SetActive(false);
		counting = false;
	}

	public void VoteChange(int accepts, int rejects)
	{
		if (counting)
		{
			state.text = TextPool.Get(523, accepts, rejects);
		}
	}

	private void OnAgree(GameObject go)
	{
		agree.isEnabled = refuse.isEnabled = false;
		VoteManager.Vote(0);
	}

	private void OnRefuse(GameObject go)
	{
		agree.isEnabled = refuse.isEnabled = false;
		VoteManager.Vote(1);
	}

	private static string GetCampConcept(int side)
	{
		switch (side)
		{
		case 1: return TextPool.GetConcept(54);
		case 2: return TextPool.GetConcept(55);
		default: return string.Empty;
		}
	}

	private IEnumerator TimeCountdown(int time)
	{
		// The loop stops early once Hide clears counting. With a time of 30, the label shows 30
		// down to 1.
		for (int left = time; counting && left > 0; left--)
		{
			remain.text = TextPool.Get(577, left);
			yield return new WaitForSeconds(0.99f);
		}
		Hide();
	}
}
