/// <summary>
/// Reacts to connection events from both the game server and the room server. It subscribes in
/// Awake, after hiding itself, and unsubscribes in OnDestroy. A retry in progress shows this
/// dialog, and a successful retry hides it; on the game server path, success also calls
/// UserManager.OnReConnection. A failed retry or a failed login opens the FailedConnection dialog
/// instead. A forbidden notice opens that dialog with isForbiden set and a message built from the
/// remaining time and the reason. Room server retry and failure events are ignored while the room
/// server's willClosed flag is set.
/// </summary>
public class DisconnectDialog : Dialog
{
	public override void Awake ()
	{
		base.Awake ();
		NGUITools.SetActive (gameObject, false);

        GsServer.Instance.Fobiden += OnForbiden;
		GsServer.Instance.RetryConnecting += onRetryConnecting;
		GsServer.Instance.RetrySuccess += onRetrySuccess;
		GsServer.Instance.ConnectionLost += onRetryFailed;
		GsServer.Instance.LoginFailed += onLoginFailed;
		
		RoomServer.Instance.RetryConnecting += onRoomRetryConnecting;
		RoomServer.Instance.RetrySuccess += onRoomRetrySuccess;
		RoomServer.Instance.ConnectionLost += onRoomRetryFailed;
		RoomServer.Instance.LoginFailed += onRoomLoginFailed;
	}

    void OnForbiden(string reason, int leftTime)
    {
        FailedConnectionDialog failedContent = (FailedConnectionDialog)DialogMgr.Load("FailedConnection");
        failedContent.isForbiden = true;
        failedContent.failedContent.text = TextPool.Get(2002, CalendarUtil.timeToString(leftTime), reason);
    }

	void onLoginFailed(ConnectionServer.FailedType type, int msg)
	{
		DialogMgr.Load ("FailedConnection");
	}

	void onRetryFailed(bool isServerClose, ConnectionServer.State state)
	{
		DialogMgr.Load ("FailedConnection");
	}

	void onRetryConnecting()
	{
		DialogMgr.Load (this);
	}

	void onRetrySuccess()
	{
		DialogMgr.Hide (this, false);
		UserManager.OnReConnection ();
	}

	void onRoomLoginFailed(ConnectionServer.FailedType type, int msg)
	{
		DialogMgr.Load ("FailedConnection");
	}

	void onRoomRetryConnecting()
	{
		if (RoomServer.Instance.willClosed)
		{
			return;
		}
		DialogMgr.Load (this);
	}

	void onRoomRetrySuccess()
	{
		DialogMgr.Hide (this, false);
	}
	
	void onRoomRetryFailed(bool isServerClose, ConnectionServer.State state)
	{
		if(RoomServer.Instance.willClosed){
			return;
		}
		DialogMgr.Load ("FailedConnection");
	}

	public void OnDestroy()
	{

        GsServer.Instance.Fobiden -= OnForbiden;
		GsServer.Instance.RetryConnecting -= onRetryConnecting;
		GsServer.Instance.RetrySuccess -= onRetrySuccess;
		GsServer.Instance.ConnectionLost -= onRetryFailed;
		GsServer.Instance.LoginFailed -= onLoginFailed;
		
		RoomServer.Instance.RetryConnecting -= onRoomRetryConnecting;
		RoomServer.Instance.RetrySuccess -= onRoomRetrySuccess;
		RoomServer.Instance.ConnectionLost -= onRoomRetryFailed;
		RoomServer.Instance.LoginFailed -= onRoomLoginFailed;
	}
}
