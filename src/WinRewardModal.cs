/*
 * Each time it is enabled, the modal fills two labels from whichever activity time remains,
 * checking B before A, and falls back to fixed numbers otherwise. Confirm hides the modal.
 */
using UnityEngine;
using System.Globalization;

public class WinRewardModal : BaseModal {

    public GameObject confirm;


    public UILabel winHonor;
    public UILabel winDesc;

    public override void Awake() {
        base.Awake();
        // Subscribing in Awake rather than OnEnable keeps repeated showings from stacking
        // duplicate handlers.
        UIEventListener.Get(confirm).onClick += OnConfirm;
    }

    public override void OnEnable() {
        base.OnEnable();
        LimitData.numChanged = false;

        // B takes precedence when both times are positive.
        if (ActivityManager.leftWeekCardBTime() > 0)
        {
            winHonor.text = LimitData.HonorInWeekCardB.ToString(CultureInfo.InvariantCulture);
            // The text gets the difference of the two counts, for example 10 and 3 give 7.
            winDesc.text = TextPool.Get(503, LimitData.NumInWeekCardB - LimitData.numOneDay);
        }
        else if(ActivityManager.leftWeekCardATime()>0)
        {
            winHonor.text = LimitData.HonorInWeekCardA.ToString(CultureInfo.InvariantCulture);
            winDesc.text = TextPool.Get(502, LimitData.NumInWeekCardA - LimitData.numOneDay);
        }
        else
        {
            winHonor.text = 20.ToString(CultureInfo.InvariantCulture);
            winDesc.text = TextPool.Get(501, 5 - LimitData.numOneDay);
        }
    }

    void OnConfirm(GameObject go) {
        ModalMgr.Hide(this);
    }

}
