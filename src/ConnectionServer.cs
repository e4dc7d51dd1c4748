using System;
using System.Collections;
using com.syvanex.io;
using UnityEngine;

/// <summary>
/// A session with one of the game's servers over a ConnectionObject. It connects with retry, takes
/// a dropped session back by reconnecting, and raises the events the login screen and the
/// connection dialogs listen to. Socket callbacks reach it on the main thread through ThreadSyncher.
/// </summary>
public abstract class ConnectionServer : MonoBehaviour
{
    public enum State
    {
        Closed,
        Connecting,
        Connected,
        LoggedIn,
        Reconnecting,
    }

    public enum FailedType
    {
        Connect,
        Login,
    }

    /// <summary>
    /// Seconds between two connection attempts.
    /// </summary>
    public const float RetryInterval = 2f;

    /// <summary>
    /// The link is down for good: it dropped before login finished, or no reconnect of a dropped
    /// session got through. The state is the one the session was in when it was lost.
    /// </summary>
    public event Action<bool, State> ConnectionLost;

    /// <summary>
    /// No connection could be made (Connect), or the server refused the login (Login, with its code).
    /// </summary>
    public event Action<FailedType, int> LoginFailed;

    /// <summary>
    /// A logged-in session dropped and is being connected again.
    /// </summary>
    public event Action RetryConnecting;
    public event Action RetrySuccess;
    public event Action<int> LoginSuccess;

    ConnectionObject connection;
    string host;
    short port;
    int attempts;

    public State state { get; private set; }

    /// <summary>
    /// True while a dropped session is being connected and logged in again.
    /// </summary>
    protected bool Resuming
    {
        get { return state == State.Reconnecting; }
    }

    /// <summary>
    /// Time.realtimeSinceStartup of the last message received from the server.
    /// </summary>
    public float lastReceiveTime { get; private set; }

    public bool IsConnected
    {
        get { return connection != null && connection.IsConnected; }
    }

    protected void SetAddress(string addr, short p)
    {
        host = addr;
        port = p;
    }

    /// <summary>
    /// Drops any current link without raising events and opens a new one.
    /// </summary>
    protected void Connect()
    {
        Close();
        state = State.Connecting;
        attempts = 0;
        Open();
    }

    void Open()
    {
        var conn = new ConnectionObject();
        connection = conn;
        conn.ConnectedDelegate += ok => OnConnected(conn, ok);
        conn.ClosedDelegate += serverClose => OnClosed(conn, serverClose);
        conn.OnReceiveMessage = () => lastReceiveTime = Time.realtimeSinceStartup;
        conn.Connect(host, port);
    }

    void OnConnected(ConnectionObject conn, bool ok)
    {
        if (ok)
        {
            lastReceiveTime = Time.realtimeSinceStartup;
            if (state == State.Connecting)
            {
                state = State.Connected;
            }
            return;
        }
        // releases the failed socket
        conn.Close();
        if (++attempts < LoginWindow.ConnectionRetryCount)
        {
            StartCoroutine(OpenLater());
            return;
        }
        if (state == State.Reconnecting)
        {
            Lost(false);
        }
        else
        {
            Failed(FailedType.Connect, 0);
        }
    }

    IEnumerator OpenLater()
    {
        yield return new WaitForSeconds(RetryInterval);
        Open();
    }

    void OnClosed(ConnectionObject conn, bool serverClose)
    {
        conn.Close();
        if (state == State.LoggedIn)
        {
            Reconnect();
            return;
        }
        Lost(serverClose);
    }

    void Lost(bool serverClose)
    {
        State was = state;
        Close();
        if (ConnectionLost != null)
        {
            ConnectionLost(serverClose, was);
        }
    }

    /// <summary>
    /// Drops the current link and connects again; the login that follows resumes the session.
    /// </summary>
    protected void Reconnect()
    {
        Close();
        state = State.Reconnecting;
        attempts = 0;
        if (RetryConnecting != null)
        {
            RetryConnecting();
        }
        Open();
    }

    /// <summary>
    /// The server accepted the login: a resumed session reports RetrySuccess, a new one LoginSuccess.
    /// </summary>
    protected void LoggedIn(int code)
    {
        bool resumed = state == State.Reconnecting;
        state = State.LoggedIn;
        if (resumed)
        {
            if (RetrySuccess != null)
            {
                RetrySuccess();
            }
        }
        else if (LoginSuccess != null)
        {
            LoginSuccess(code);
        }
    }

    protected void Failed(FailedType type, int code)
    {
        Close();
        if (LoginFailed != null)
        {
            LoginFailed(type, code);
        }
    }

    public void Send(xio.Protocol protocol)
    {
        if (connection != null)
        {
            connection.Send(protocol);
        }
    }

    /// <summary>
    /// Closes the link on purpose: no event is raised and no retry follows.
    /// </summary>
    public void Close()
    {
        StopAllCoroutines();
        state = State.Closed;
        if (connection != null)
        {
            connection.Close();
            connection = null;
        }
    }
}
