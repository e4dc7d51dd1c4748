/*
 * A dialog with two buttons wired in Awake: one requests the liveness reward through
 * ActivityManager, and the other hides the dialog.
 */
using UnityEngine;
using com.syvanex.data;

public class DailyTaskDlg : Dialog {

	public UIButton getPrize;

	public UIButton btnClose;
	public UISlider liveProgress;

	public override void Awake ()
	{
		base.Awake ();
		UIEventListener.Get (getPrize.gameObject).onClick += OnGetPrize;
		UIEventListener.Get (btnClose.gameObject).onClick += OnClose;
	}

	void OnGetPrize (GameObject go)
	{
		ActivityManager.GoGetLivenessReward ();
	}

	void OnClose(GameObject go){
		DialogMgr.Hide (this);
	}
}
