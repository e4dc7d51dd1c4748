/*
 * Tells the user a connection failed and decides what the confirm button does.
 */
using UnityEngine;

public class FailedConnectionDialog : Dialog
{
	public string contentFailedGs;
	public string contentFailedRoom;
	public UILabel failedContent;

    [HideInInspector]
    public bool isForbiden = false;

	public override void Awake ()
	{
		base.Awake ();
		
		Transform exitBtn = transform.FindChild ("Comfirm");
		UIEventListener.Get (exitBtn.gameObject).onClick += onExit;

        // The game server's connection state picks the message. When that connection is down, the
        // room server is closed too.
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

	void onExit (GameObject e)
	{
        // A forbidden notice quits the app. Otherwise, the game server's state chooses between
        // logging in again and reloading the main UI through the loading level.
        if (this.isForbiden)
        {
            Util.Quit();
            return;
        }

		DialogMgr.Hide (this, false);
        if (Level.Instance != null) {
            ClientManager.Destroy();
        }
        if (!GsServer.Instance.IsConnected) {
            ThirdPartyDelegate.Instance.DoLogin();
        } else {
            Commons.GlobalLevel.SyncLevel = "MainUI";
            LevelLoader.Instance.LoadLevel("GameLoading");
        }
	}
}
