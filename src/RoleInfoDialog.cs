using System.Collections;
using System.Globalization;
using UnityEngine;
using com.syvanex.user;

/// <summary>
/// Another player's profile as ViewManager last got it from the server: his head, name, level,
/// clan and VIP level, and his fight record, laid out as the role's own profile tab shows its own.
/// Another profile looked at while it is shown replaces the one shown.
/// </summary>
public class RoleInfoDialog : Dialog
{
    public UITexture head;
    public UILabel roleName;
    public UILabel level;
    public UILabel clan;
    public VipLevel vipLevel;
    public UILabel killNum;
    public UILabel headshots;
    public UILabel killRate;
    public UILabel rankNum;
    public UILabel rankWin;
    public UILabel rankPoint;

    public override void OnEnable()
    {
        base.OnEnable();
        ViewManager.onRoleInfo += OnRoleInfo;
        StartCoroutine(Render(ViewManager.RoleInfo));
    }

    public override void OnDisable()
    {
        base.OnDisable();
        ViewManager.onRoleInfo -= OnRoleInfo;
        head.mainTexture = null;
    }

    void OnRoleInfo(ScGetRoleInfo info)
    {
        StartCoroutine(Render(info));
    }

    IEnumerator Render(ScGetRoleInfo info)
    {
        roleName.text = info.name;
        level.text = string.Format("LV.{0}", info.rank);
        clan.text = info.teamname;
        vipLevel.SetLevel(info.vipstatus, false, true);
        killNum.text = info.killnum.ToString(CultureInfo.InvariantCulture);
        headshots.text = info.headshots.ToString(CultureInfo.InvariantCulture);
        killRate.text = string.Format("{0}%", (int)(info.killrate * 100f));
        rankNum.text = info.ranknum.ToString(CultureInfo.InvariantCulture);
        rankWin.text = info.rankwin.ToString(CultureInfo.InvariantCulture);
        rankPoint.text = info.rankpoint.ToString(CultureInfo.InvariantCulture);
        string path = CsUserLogoMgr.instance.GetIconPath(info.iconid);
        yield return WindowMgr.current.loader.Load(path, true);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
