/*
 * Shows a guide dialog whose title and two notes come from TextPool; its buttons either close it
 * or leave for the slot form or the gacha window.
 */
using UnityEngine;

public class PointGuideDialog : Dialog
{
	public GameObject close;
	
	public GameObject slot;

	public GameObject gacha;

	public UILabel title;

	public UILabel slotNote;

	public UILabel gachaNote;

	public override void Awake ()
	{
		UIEventListener.Get (close).onClick += OnClose;
		UIEventListener.Get (slot).onClick += OnSlot;
		UIEventListener.Get (gacha).onClick += OnGacha;
		title.text = TextPool.Get (652);
		slotNote.text = TextPool.Get (653);
		gachaNote.text = TextPool.Get (654);
	}

	void OnClose (GameObject go)
	{
		DialogMgr.Hide (this, false);
	}

	void OnSlot (GameObject go)
	{
		// Both navigation buttons call HideAndClear before loading the target screen, while the
		// close button calls Hide with false.
		DialogMgr.HideAndClear (this);
		FormMgr.Load ("SlotForm");
	}

	void OnGacha (GameObject go)
	{
		DialogMgr.HideAndClear (this);
		WindowMgr.LoadWindow ("GachaWindow");
	}
}
