using System;
using com.syvanex.society;
using com.syvanex.user;

/// <summary>
/// Looking at another player's profile: asks the server for it, and keeps the profile and the
/// player's clan as they arrive for the screen showing them.
/// </summary>
public static class ViewManager
{
    /// <summary>
    /// The player last looked at, and his clan (null when he has none).
    /// </summary>
    public static ScGetRoleInfo RoleInfo;
    public static ScThirdpartySocietyInfo RoleSociety;

    /// <summary>
    /// The profile looked at arrived.
    /// </summary>
    public static event Action<ScGetRoleInfo> onRoleInfo;

    public static void View(int roleid)
    {
        RoleSociety = null;
        GsServer.Instance.Send(new CsGetRoleInfo(roleid));
    }

    /// <summary>
    /// The profile arrived: the profile dialog shows it.
    /// </summary>
    public static void Response(ScGetRoleInfo info)
    {
        RoleInfo = info;
        if (onRoleInfo != null) onRoleInfo(info);
        DialogMgr.Load("RoleInfo");
    }

    public static void Response(ScThirdpartySocietyInfo info)
    {
        RoleSociety = info;
    }
}
