/*
 * Shows pending friend requests and keeps the list in step with FriendManager's change event. A
 * null entry resets the list, an added entry is appended by a coroutine, and a removed entry is
 * dropped. The first fill happens in Start, and later enables rerender only after Start has run.
 * The event handler is removed on disable. Accept, ignore and view act on the selected row.
 */
using UnityEngine;
using System.Collections;

public class FriendRequestList : RenderableDialog
{
	FriendRequestListMgr list;
	bool started = false;

	public override void Awake ()
	{
		base.Awake ();
		list = GetComponentInChildren<FriendRequestListMgr> ();
	}

	public void  Start()
	{
		started = true;
		list.SetDataSouce (FriendManager.getFriendRequests ());
		StartCoroutine (list.RenderTask ());
		FriendManager.onRequestListChanged += onRequestListChange;
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		// Until Start has run, Start does the first fill, so rendering here as well would fill the
		// list twice.
		if (!started)
			return;
		StartCoroutine (Render ());
	}

	protected override IEnumerator RenderTask ()
	{
		list.SetDataSouce (FriendManager.getFriendRequests ());
		yield return StartCoroutine (list.RenderTask ());
		FriendManager.onRequestListChanged += onRequestListChange;
	}

	IEnumerator AddTask (FriendStatus friendStatus)
	{
		// This uses the same ownership rule as the request dialog: the syncher is resumed only if
		// this task paused it and OnDisable has not already resumed it.
		bool paused = !ThreadSyncher.Pause;
		if (paused) {
			ThreadSyncher.Pause = pauseThreadSyncher = true;
		}
		yield return StartCoroutine (list.AddChild (friendStatus));
		if(paused && pauseThreadSyncher)
		{
			ThreadSyncher.Pause = pauseThreadSyncher = false;
		}
	}

	public void onRequestListChange(FriendStatus friendStatus, bool isAdded)
	{
		if (friendStatus == null) {
			list.Reset (true);
			return;
		}
		if (isAdded) {
			StartCoroutine (AddTask (friendStatus));
		} else {
			list.Remove (friendStatus);
		}
	}

	public void onAccept()
	{
		if (list.selectedItem != null) {
			FriendManager.Confirm (list.selectedItem.data.roleid);
		}
	}
	
	public void onIgnore()
	{
		if (list.selectedItem == null)
			return;
		// The row is removed right after the refusal is sent, without waiting for a change event.
		FriendManager.Refuse (list.selectedItem.data.roleid);
		list.Remove (list.selectedData);
	}

	public void onView()
	{
		if (list.selectedItem != null) {
			ViewManager.View (list.selectedItem.data.roleid);
		}
	}

	public override void OnDisable ()
	{
		base.OnDisable ();
		FriendManager.onRequestListChanged -= onRequestListChange;
	}
}
