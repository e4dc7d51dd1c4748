/*
 * Each time it is enabled, shows the gem, honor and research point amounts from the current login
 * reward; confirm hides it.
 */
using System.Globalization;
using UnityEngine;
using com.syvanex.user;

public class MonthCardPrizeDlg : Dialog {

    public UIButton confirm;
    public UILabel gemCount;

    public UILabel honorCount;
    public UILabel pointCount;

	public override void Awake()
	{
        UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
	}

    public override void OnEnable()
    {
        base.OnEnable();

        gemCount.text = UserManager.LoginReward.addgem.ToString(CultureInfo.InvariantCulture);
        // honorCount is optional, unlike gemCount and pointCount, which are written without a
        // check.
        if (honorCount != null)
        {
            honorCount.text = UserManager.LoginReward.addhonor.ToString(CultureInfo.InvariantCulture);
        }
        pointCount.text = UserManager.LoginReward.researchpoint.ToString(CultureInfo.InvariantCulture);
    }

    void OnConfirm(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
