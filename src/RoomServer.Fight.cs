using com.syvanex.fight;
using com.syvanex.gclient;

/// <summary>
/// The room server's part in a fight: the login with the fight's token, its answer and the pings.
/// </summary>
public partial class RoomServer
{
    ScLoginRoom loginInfo;
    bool loginPending;

    void Awake()
    {
        RetryConnecting += () => loginPending = true;
    }

    /// <summary>
    /// The game server put the role into a room's fight: the room server is connected and logged
    /// into with the fight's token, and the position reports go to it over UDP.
    /// </summary>
    public void SetLoginInfo(ScLoginRoom info)
    {
        loginInfo = info;
        willClosed = false;
        SetAddress(info.ip, (short)info.port);
        UdpChannel.instance.SetServerAddr(info.ip, info.port);
        Connect();
        loginPending = true;
    }

    /// <summary>
    /// Logs in as soon as a new link (first or resumed) is up.
    /// </summary>
    void Update()
    {
        if (loginPending && IsConnected)
        {
            loginPending = false;
            Send(new CsLogin(loginInfo.token, UserManager.UserName, UserManager.GetUserId()));
        }
    }

    public void OnLoginRet(com.syvanex.gclient.ScLoginRet ret)
    {
        if (ret.retcode == 0)
        {
            Status.Joined = true;
            LoggedIn(ret.retcode);
        }
        else
        {
            Failed(FailedType.Login, ret.retcode);
        }
    }

    /// <summary>
    /// The answer to a ping, with the server's clock.
    /// </summary>
    public void OnPingRet(long ts)
    {
        client.DataPool.OnPing(ts);
    }
}
