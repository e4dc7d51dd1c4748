using System;
using System.Collections.Generic;
using com.syvanex.common;
using com.syvanex.item;
using com.syvanex.login;
using com.syvanex.user;

/// <summary>
/// The logged-in role: its id, profile and purses as the game server last sent them.
/// </summary>
public class UserProfile
{
    public int id;
    public Property pro;
    public int money;
    public int gold;
    public int diamond;
}

/// <summary>
/// The session part of the user manager: the login sync, role creation and the server's
/// keep-alive and client check.
/// </summary>
public static partial class UserManager
{
    /// <summary>
    /// Null until the server sent the role's info after login.
    /// </summary>
    public static UserProfile userInfo;

    public static bool isUserInfoLoaded { get; private set; }

    public static event Action onUserInfoLoaded;
    public static event Action onSynAccount;

    /// <summary>
    /// The server's answer to a role creation; 0 is success, else one of ScCreateRole's ERR_ codes.
    /// </summary>
    public static event Action<int> createRoleResult;

    public static string UserName
    {
        get { return userInfo.pro.name; }
    }

    public static int GetUserId()
    {
        return userInfo.id;
    }

    public static int GetRank()
    {
        return userInfo.pro.rank;
    }

    public static int GetGem()
    {
        return userInfo.gold;
    }

    public static void SynUserInfo(ScUserInfo info)
    {
        if (userInfo == null)
        {
            userInfo = new UserProfile();
        }
        userInfo.id = info.roleid;
        userInfo.pro = info.property;
        isUserInfoLoaded = true;
        if (onUserInfoLoaded != null)
        {
            onUserInfoLoaded();
        }
    }

    public static void SynAccount(ScAcountSync account)
    {
        if (userInfo == null)
        {
            userInfo = new UserProfile();
        }
        bool changed = userInfo.money != account.money || userInfo.gold != account.gold || userInfo.diamond != account.diamond;
        userInfo.money = account.money;
        userInfo.gold = account.gold;
        userInfo.diamond = account.diamond;
        if (onSynAccount != null)
        {
            onSynAccount();
        }
        if (changed && onAccountChange != null)
            onAccountChange(account.money, account.gold, account.diamond);
    }

    public static void onRoleCreateResult(ScCreateRole ret)
    {
        if (createRoleResult != null)
        {
            createRoleResult(ret.result);
        }
    }

    /// <summary>
    /// The game server's heartbeat is echoed, so the server knows the client is still there.
    /// </summary>
    public static void KeepAlive(KeepAlive alive)
    {
        GsServer.Instance.Send(new KeepAlive());
    }

    /// <summary>
    /// The server checks the client by a challenge; the answer is a digest of its code and parameter.
    /// </summary>
    public static void Response(ScClientCheck check)
    {
        GsServer.Instance.Send(new CsClientCheckRes(check.code.GetHashCode() + check.par));
    }

    /// <summary>
    /// Login is complete: the server is marked as one this device has a role on, and the main UI
    /// loads.
    /// </summary>
    public static void OnLoginLastProtocol()
    {
        List<string> servers = LocalDB.instance.Get<string, List<string>>("loginedServers") ?? new List<string>();
        if (!servers.Contains(GsServer.Instance.serverName))
        {
            servers.Add(GsServer.Instance.serverName);
            LocalDB.instance.Save("loginedServers", servers);
        }
        LevelLoader.Instance.LoadLevel("MainUI");
    }

    /// <summary>
    /// The dropped session is logged in again: the role rejoins it, and the server sends its state
    /// anew, since changes sent while the link was down are lost.
    /// </summary>
    public static void OnReConnection()
    {
        GsServer.Instance.Send(new CsReconnectLogin(GetUserId()));
    }
}
