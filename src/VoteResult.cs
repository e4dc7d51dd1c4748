/*
 * Shows the final vote tally and reason in a dimmed panel. Confirming hides it, tears down the
 * vote and closes the fight.
 */
using UnityEngine;

public class VoteResult : MonoBehaviour
{
	public GameObject panel;
	public UILabel title;
	public UILabel content;
	public GameObject confirm;

	public static VoteResult Instance { get; private set; }

	public void Awake()
	{
		Instance = this;
		panel.SetActive(false);
		UIEventListener.Get(confirm).onClick += OnConfirm;
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Show(int accepts, int rejects, int reason)
	{
		content.text = TextPool.Get(533, accepts, rejects, TextPool.GetConcept(reason));
		// Only the first Show opens the panel and dimmer, so repeated results just update the
		// text.
		if (!panel.activeSelf)
		{
			panel.SetActive(true);
			UIDimmer.instance.Show(false, true);
		}
	}

	private void OnConfirm(GameObject go)
	{
		panel.SetActive(false);
		UIDimmer.instance.Hide();
		VoteManager.Destroy();
		ClientManager.CloseFight();
	}
}
