/*
 * Shows a panel whose label and button depend on whether opening URLs is allowed: the button opens
 * the official site only when permitted, then quits in either case.
 */
using UnityEngine;
public class AnnoucemengPanel : MonoBehaviour
{
    public UIButton openOfficeSite;
    public UILabel label;

    public string openUrlStr;
    public string confirmStr;

    public void Awake()
    {
        UIEventListener.Get(openOfficeSite.gameObject).onClick += onOpenSite;
        label.text = ThirdPartyDelegate.Instance.isOpenUrlAllowed() ? openUrlStr : confirmStr;
    }

    public void onOpenSite(GameObject go)
    {
        if (ThirdPartyDelegate.Instance.isOpenUrlAllowed())
            GWPlugin.openUrl("http://official-site.example");

        Util.Quit();
    }
}
