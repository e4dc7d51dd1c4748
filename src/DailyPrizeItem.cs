/*
 * Renders one daily prize cell. It picks one of three layouts from the login reward record at
 * position id-1 and shows the claimed markers once accday reaches that reward's day. Clicking the
 * cell pops it and asks the enclosing DailyPrizeDialog to locate its day.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class DailyPrizeItem : MonoBehaviour {

    public GameObject normal;
    public GameObject gun;
    public GameObject gem;

    public UILabel dayNormal;
    public UILabel dayGun;
    public UILabel dayGem;

    public GameObject getNormal;
    public GameObject getGun;
    public GameObject getGem;
      
    [HideInInspector]
    public int id = 1;

    [HideInInspector]
    public int day = 1;

    DailyPrizeDialog prizeDialog;

    public void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick += OnItemClick;
    }

    void OnItemClick(GameObject go)
    {
        TweenScale.Begin(this.gameObject, 0.2f, Vector3.one * 1.25f, Vector3.one);

        if (prizeDialog == null)
            prizeDialog = NGUITools.FindInParents<DailyPrizeDialog>(this.gameObject);
        prizeDialog.Locate(day);
    }

    public IEnumerator RenderTask(bool arrival = false)
    {
        yield return 0;
        List<LoginReward> rwds = GameData.instance.loginReward;
        // id is 1-based, so id 1 reads rwds[0].
        LoginReward reward = rwds[id - 1];

        gun.SetActive(reward.rewardItem != 0);
        gem.SetActive(reward.blueGem != 0);
        // The plain layout shows only when the reward has neither an item nor blue gems.
        normal.SetActive(reward.rewardItem == 0 && reward.blueGem == 0);

        dayNormal.text = dayNormal.text = dayGun.text = dayGem.text = reward.day.ToString();

        var isRewarded = UserManager.scDailyRewardInfo.accday >= reward.day;

        getNormal.SetActive(isRewarded);
        getGun.SetActive(isRewarded);
        getGem.SetActive(isRewarded);

        // The larger pop plays only for a claimed cell when the caller passes arrival, which
        // DailyPrizeMgr does after a successful claim.
        if (isRewarded && arrival)
            TweenScale.Begin(this.gameObject, 0.25f, Vector3.one * 2, Vector3.one);
    }
}
