/*
 * Shows one queued friend request at a time, taking the requester's id and profile from curData.
 * Rendering loads the avatar and rank icons through the window's asset loader while ThreadSyncher
 * is paused. Confirming accepts the request by its key and then hides the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;

public class FriendRequestDialog : QueuedDialogImp<KeyValuePair<int,Property>>
{
	public UITexture rank;
	public UILabel userName;
	public UITexture head;
	public GameObject confirm;
	public GameObject close;

	bool pauseThreadSyncher = false;

	public override void Awake ()
	{
		base.Awake ();
		UIEventListener.Get (confirm).onClick += OnConfirm;
		UIEventListener.Get (close).onClick += OnClose;
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		StartCoroutine (Render ());
	}

    public override IEnumerator Render()
	{
		// The flag records whether this render paused the syncher. Only this render, or OnDisable
		// if the render is cut short, resumes it, and a pause set elsewhere is left alone.
		pauseThreadSyncher = !ThreadSyncher.Pause;
		if (pauseThreadSyncher) {
			ThreadSyncher.Pause = true;
		}
		yield return 0;

		Property property = curData.Value;
		
		string path = CsUserLogoMgr.instance.GetIconPath (property.iconid);
		
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load (path, true);
		Texture2D icon = AssetLoader.getResource<Texture2D> (path);
		head.mainTexture = icon;

		path = CsRankMgr.instance.getRankIconPath ( property.rank);
		
		yield return loader.Load (path, true);
		icon = AssetLoader.getResource<Texture2D>(path);
		rank.mainTexture = icon;
		userName.text = property.name;
		if (pauseThreadSyncher) {
			ThreadSyncher.Pause = pauseThreadSyncher = false;
		}
	}

	public override void OnDisable ()
	{
		base.OnDisable ();
		rank.mainTexture = null;
		head.mainTexture = null;
		if (pauseThreadSyncher) {
			ThreadSyncher.Pause = pauseThreadSyncher = false;
		}
	}
	
	void OnClose (GameObject sender)
	{
		DialogMgr.Hide (this, false);
	}
	
	void OnConfirm (GameObject sender)
	{
		// The accept request is sent only while queuedData holds entries. The dialog hides either
		// way.
		if (queuedData.Count > 0) {
			FriendManager.Confirm (curData.Key);
		}
		DialogMgr.Hide (this,false);
	}
}
