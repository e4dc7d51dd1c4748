/*
 * Reacts to GsServer connection events by loading the reconnecting modal or the failed-connection
 * modal, or by hiding itself. Awake hides the object and subscribes five handlers, and OnDestroy
 * unsubscribes the same five. A forbidden event loads the failed modal, marks it forbidden and
 * fills its text with the remaining time and the reason. A successful retry hides this modal and
 * calls UserManager.OnReConnection.
 */
using UnityEngine;
using com.syvanex.user;

/// <summary>
/// 连接中
/// </summary>
public class DisconnectModal : BaseModal {

    #region 基础方法
    
    public override void Awake() {
        base.Awake();
        NGUITools.SetActive(gameObject, false);
        GsServer.Instance.Fobiden += OnForbiden;
        GsServer.Instance.RetryConnecting += onRetryConnecting;
        GsServer.Instance.RetrySuccess += onRetrySuccess;
        GsServer.Instance.ConnectionLost += onRetryFailed;
        GsServer.Instance.LoginFailed += onLoginFailed;
    }

    void OnForbiden(string reason, int leftTime) {
		FailedConnectionModal failedModal = ModalMgr.Load("FailedConnection") as FailedConnectionModal;
		failedModal.isForbiden = true;
        failedModal.failedContent.text = TextPool.Get(2002, CalendarUtil.timeToString(leftTime), reason);
    }

    void onLoginFailed(ConnectionServer.FailedType type, int msg)
    {
        ModalMgr.Load("FailedConnection");
    }

    void onRetryFailed(bool isServerClose, ConnectionServer.State state) {
        ModalMgr.Load("FailedConnection");
    }

    void onRetryConnecting() {
        // While RoomServer reports willClosed, no reconnecting modal is loaded.
        if (RoomServer.Instance.willClosed) {
            return;
        }
        ModalMgr.Load("Disconnect");
    }

    void onRetrySuccess() {
        ModalMgr.Hide(this);
        UserManager.OnReConnection();
    }


    void onRoomRetryConnecting() {
        if (RoomServer.Instance.willClosed) {
            return;
        }
        ModalMgr.Load("Disconnect");
    }

    public void OnDestroy ()
    {
        GsServer.Instance.Fobiden -= OnForbiden;
        GsServer.Instance.RetryConnecting -= onRetryConnecting;
        GsServer.Instance.RetrySuccess -= onRetrySuccess;
        GsServer.Instance.ConnectionLost -= onRetryFailed;
        GsServer.Instance.LoginFailed -= onLoginFailed;
    }
    #endregion

}
