/*
 * Dialog showing text 10011 filled with UserManager.GetHornor(); both buttons hide it, and
 * toEnhance also clears the dialog queue and loads SlotForm if SlotMachine is unlocked.
 */
using UnityEngine;

public class EnhanceRecommender : Dialog {
	public GameObject close;
	public GameObject toEnhance;
	public UILabel content;

	public override void Awake ()
	{
		UIEventListener.Get (close).onClick += this.OnClose;
		UIEventListener.Get (toEnhance).onClick += this.OnClose;
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		content.text = TextPool.Get (10011, UserManager.GetHornor());
	}

	void OnClose(UnityEngine.GameObject go) {
		DialogMgr.Hide (this);
		if (go == toEnhance) {
			DialogMgr.ClearQueue ();
			if (Deblocker.CheckOpen ("SlotMachine")) {
				FormMgr.Load ("SlotForm");
			}
		}
	}
}
