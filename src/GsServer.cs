using System;
using com.syvanex.io;
using com.syvanex.login;
using gnet;
using UnityEngine;

/// <summary>
/// The session with the game server chosen in the server list. It logs in with the platform
/// account once the SDK has, answers the login replies, and carries every lobby request.
/// </summary>
public class GsServer : ConnectionServer
{
    static GsServer instance;

    public event Action ServerFull;
    public event Action<string, int> Fobiden;
    public event Action<int, int, int> Waiting;

    /// <summary>
    /// The server number sent as the last step of login.
    /// </summary>
    public int serverId { get; set; }
    public string serverName;

    /// <summary>
    /// Extra account data some platform SDKs hand over after their login.
    /// </summary>
    public string ext, ext2, ext3;

    /// <summary>
    /// Created on first use, on an object that survives scene loads, so it exists before any screen
    /// subscribes to its events.
    /// </summary>
    public static GsServer Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("GsServer");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<GsServer>();
            }
            return instance;
        }
    }

    public void SetHost(string addr, short port)
    {
        SetAddress(addr, port);
    }

    /// <summary>
    /// Connects to the chosen server; the login itself is sent once the server's key exchange
    /// arrives.
    /// </summary>
    public void Login()
    {
        Connect();
    }

    /// <summary>
    /// Takes the session down and up again, as after a long time in the background.
    /// </summary>
    public void ForceReconnect()
    {
        Reconnect();
    }

    /// <summary>
    /// The server opens every session with a key exchange. A plain account logs in with its name and
    /// password; an SDK account sends its session token with the server's nonce as the challenge.
    /// </summary>
    public void HandleKeyExchange(KeyExchange k)
    {
        var tp = ThirdPartyDelegate.Instance;
        int rejoin = Resuming ? 1 : 0;
        if (tp.accountType == ThirdPartyDelegate.AccountType.TYPE1)
        {
            Send(new CsLogin(tp.password, tp.uin, rejoin));
        }
        else
        {
            Send(new CsAuanyLogin(Octets.wrap(tp.password, "utf-8"), Octets.wrap(tp.uin, "utf-8"), k.nonce, rejoin,
                                  GWPlugin.MacAddress, tp.version.ToString()));
        }
    }

    /// <summary>
    /// An account without a role goes to role creation; the server answers the created role with a
    /// new login reply.
    /// </summary>
    public void OnLoginRet(ScLoginRet ret)
    {
        switch (ret.retcode)
        {
            case 0:
                ThirdPartyDelegate.Instance.HandleLoginRet(ret.reserved);
                LoggedIn(ret.roleid);
                break;
            case ScLoginRet.JOIN_NO_ROLE:
                LevelLoader.Instance.LoadLevel("ChooseRole");
                break;
            case ScLoginRet.JOIN_FULL:
                Close();
                if (ServerFull != null)
                {
                    ServerFull();
                }
                break;
            default:
                Failed(FailedType.Login, ret.retcode);
                break;
        }
    }

    public void OnWaitingSync(int waitnum, int position, int priornum)
    {
        if (Waiting != null)
        {
            Waiting(waitnum, position, priornum);
        }
    }

    /// <summary>
    /// A banned account is not reconnected.
    /// </summary>
    public void TriggerForbiden(string reason, int remaintime)
    {
        Close();
        if (Fobiden != null)
        {
            Fobiden(reason, remaintime);
        }
    }
}
