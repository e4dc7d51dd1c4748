/*
 * Shows a connection-failure message, and on confirm either quits, starts a new login, or reloads
 * the main UI. Awake shows the game-server text and closes RoomServer when GsServer is
 * disconnected; otherwise it shows the room text.
 */
using UnityEngine;

/// <summary>
/// 断线弹出
/// </summary>
public class FailedConnectionModal : BaseModal
{
	public string contentFailedGs;
	public string contentFailedRoom;
	public UILabel failedContent;
	[HideInInspector]
	public bool isForbiden = false;

	public override void Awake()
	{
		base.Awake();
		Transform confirmBtn = transform.FindChild("Comfirm");
		UIEventListener.Get(confirmBtn.gameObject).onClick += onExit;
		
		if (!GsServer.Instance.IsConnected)
		{
			failedContent.text = contentFailedGs;
			RoomServer.Instance.Close();
		}
		else
		{
			failedContent.text = contentFailedRoom;
		}
	}

	void onExit(GameObject e)
	{
		// A forbidden account quits the app instead of hiding the modal or reconnecting.
		if (isForbiden) {
			Util.Quit();
			return;
		}
		ModalMgr.Hide(this);
		
		if (Level.Instance != null)
		{
			ClientManager.Destroy();
		}

		if (!GsServer.Instance.IsConnected)
		{
			ThirdPartyDelegate.Instance.DoLogin();
		}
		else
		{
			Commons.GlobalLevel.SyncLevel = "MainUI";
			LevelLoader.Instance.LoadLevel("GameLoading", null);
		}
	}

}
