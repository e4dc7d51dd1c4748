/*
 * Fills a reward panel from state held in UserManager and sends claim requests to the game server.
 * OnShow renders the online-reward timer, the notice, and the fight-task and score rewards from
 * cached data, then loads the daily reward icon. OnEnable subscribes to UserManager and dimmer
 * events so that later server replies refresh the same views, and OnDisable removes them. Awake
 * wires button clicks once, to handlers that each send one request message. The online reward
 * button follows UserManager.nextOnlineRewardTime: a coroutine counts down to it, then enables the
 * button and plays its particle effect.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;


public class PrizePanel : MonoBehaviour
{
    public GameObject showMoreBtn;
    public UILabel notice;
    public UIButton getPercetiveReward;
    public MissionBar firstRoomBtn;
    public MissionBar firstSingleBtn;
    public MissionBar firstRankBtn;
    public UILabel tomorrowRewardName;
    public UITexture tomorrowIcon;
    public UILabel nextRewardTime;
    public UIButton getOnlineReward;
    public UILabel rankScoreLabel;
    public UILabel rangeScoreLabel;
    public UILabel robotScoreLabel;
    public UILabel persitiveLabel;
    public ParticleSystemController GetOnlineRewardParticleSystemController;
    public UISprite gold;
    public UISprite bloodGem;
    public UISprite gem;

    public void OnShow()
    {
        onOnlineRewardInfo();
        notice.text = GameData.instance.GetNotice();

        if (UserManager.fightRewardInfo != null)
        {
            onFightRewardInfo(UserManager.fightRewardInfo);
        }

        if (UserManager.scoreRewardInfo != null)
        {
            onScorerewardInfo(UserManager.scoreRewardInfo);
        }

        StartCoroutine(RenderDailyPrize());
    }

    public void OnEnable()
    {
        // The name is cleared first so that the early return below leaves no old name on screen.
        tomorrowRewardName.text = string.Empty;

        UserManager.onOnlineRewardInfo += onOnlineRewardInfo;
        UserManager.onFightRewardInfo += onFightRewardInfo;
        UserManager.onScoreRewardInfo += onScorerewardInfo;
        BaseDimmer.dimmerShow += OnDimmerShow;

        if (UserManager.scDailyRewardInfo == null)
            return;

        // The shown day is accday, advanced by one while rewarded is 0. For example, accday 2
        // unclaimed gives index 3, and any index outside loginReward wraps to 0.
        int index = UserManager.scDailyRewardInfo.accday;
        if (UserManager.scDailyRewardInfo.rewarded == 0)
        {
            index++;
        }
        var list = GameData.instance.loginReward;
        if (index < 0 || index >= list.Count)
        {
            index = 0;
        }
        int itemID = list[index].rewardItem;
        var item = GameData.instance.getItem(itemID);
        // With no matching item, each currency sprite is shown only when its amount is positive,
        // and the name and icon are cleared. With an item, the currencies are hidden and its name
        // is shown, while RenderDailyPrize loads its icon.
        if (item == null)
        {
            gold.alpha = list[index].gold <= 0 ? 0 : 1;
            gem.alpha = list[index].blueGem <= 0 ? 0 : 1;
            bloodGem.alpha = list[index].bloodGem <= 0 ? 0 : 1;
            tomorrowRewardName.text = string.Empty;
            tomorrowIcon.mainTexture = null;
        }
        else
        {
            gold.alpha = 0;
            gem.alpha = 0;
            bloodGem.alpha = 0;
            tomorrowRewardName.text = item.name;
        }
    }

    void onScorerewardInfo(ScScoreRewardInfo core)
    {
        rankScoreLabel.text = core.rankscore.ToString();
        rangeScoreLabel.text = core.rangescore.ToString();
        robotScoreLabel.text = core.robotscore.ToString();
        // toprate is truncated to an int, and the claim button is enabled only at 60 or more with
        // rewardstatu 0. For example, 59.9 becomes 59 and the button stays disabled.
        int toprate = (int)core.toprate;
        persitiveLabel.text = toprate.ToString();
        getPercetiveReward.isEnabled = toprate >= 60 && core.rewardstatu == 0;
    }

    void onFightRewardInfo(ScFightRewardInfo core)
    {
        firstRoomBtn.UpdateState(core.roomtask);
        firstSingleBtn.UpdateState(core.robottask);
        firstRankBtn.UpdateState(core.rangetask);
    }

    IEnumerator RenderDailyPrize()
    {
        // Repeats OnEnable's index choice so that the icon matches the name, and loads the item's
        // icon asset asynchronously before assigning it.
        if (UserManager.scDailyRewardInfo != null)
        {
            int index = UserManager.scDailyRewardInfo.accday;
            if (UserManager.scDailyRewardInfo.rewarded == 0)
            {
                index++;
            }
            var list = GameData.instance.loginReward;
            // Any out-of-range index wraps back to day 0, matching the range check in OnEnable.
            if (index < 0 || index >= list.Count)
            {
                index = 0;
            }
            int itemID = list[index].rewardItem;
            var item = GameData.instance.getItem(itemID);
            if (item != null)
            {
                var icopath = GameData.instance.GetIconPath(item);
                AssetLoader loader = WindowMgr.current.loader;
                yield return loader.Load(icopath, true);
                Texture tex = AssetLoader.getResource<Texture>(icopath);
                tomorrowIcon.mainTexture = tex;
            }
        }
    }


    public void OnDisable()
    {
        if (GetOnlineRewardParticleSystemController != null)
        {
            GetOnlineRewardParticleSystemController.Stop();
        }

        UserManager.onOnlineRewardInfo -= onOnlineRewardInfo;
        UserManager.onFightRewardInfo -= onFightRewardInfo;
        UserManager.onScoreRewardInfo -= onScorerewardInfo;

        notice.text = string.Empty;

        BaseDimmer.dimmerShow -= OnDimmerShow;
    }

    public void Awake()
    {
        // Click handlers are added once per component lifetime here, unlike the data events, which
        // follow enable and disable.
        UIEventListener.Get(getOnlineReward.gameObject).onClick += new UIEventListener.VoidDelegate(GetOnlineReward);
        UIEventListener.Get(showMoreBtn.gameObject).onClick += new UIEventListener.VoidDelegate(onShowMorePrize);

        UIEventListener.Get(firstRoomBtn.btn.gameObject).onClick += new UIEventListener.VoidDelegate(onGetRoomReward);
        UIEventListener.Get(firstSingleBtn.btn.gameObject).onClick += new UIEventListener.VoidDelegate(onGetSingleReward);
        UIEventListener.Get(firstRankBtn.btn.gameObject).onClick += new UIEventListener.VoidDelegate(onGetRankReward);

        UIEventListener.Get(getPercetiveReward.gameObject).onClick += new UIEventListener.VoidDelegate(onGetPercetiveReward);
    }

    void onGetPercetiveReward(GameObject sender)
    {
        GsServer.Instance.Send(new CsGetScoreReward());
    }

    void onGetRoomReward(GameObject sender)
    {
        GsServer.Instance.Send(new CsGetFightReward((int)EUserTaskID.EUTID_ROOM));
    }

    void onGetSingleReward(GameObject sender)
    {
        GsServer.Instance.Send(new CsGetFightReward((int)EUserTaskID.EUTID_ROBOT));
    }

    void onGetRankReward(GameObject sender)
    {
        GsServer.Instance.Send(new CsGetFightReward((int)EUserTaskID.EUTID_RANK));
    }

    void onShowMorePrize(GameObject sender)
    {
        if (UserManager.scDailyRewardInfo == null)
            return;
        DialogMgr.queueDialog("DailyPrizes");
    }

    void GetOnlineReward(GameObject sender)
    {
        // The button stays disabled and the effect stays hidden until onOnlineRewardInfo runs
        // again with an elapsed reward time.
        getOnlineReward.isEnabled = false;
        GetOnlineRewardParticleSystemController.gameObject.SetActive(false);

        GsServer.Instance.Send(new CsGetOnlineReward());
    }


    void onOnlineRewardInfo()
    {
        // Stopping by name works because the countdown is always started with the string overload,
        // so repeated replies never leave two countdowns running.
        StopCoroutine("UpdateRefreshTime");
        // A negative next-reward time leaves the button and label untouched.
        if (UserManager.nextOnlineRewardTime < 0)
            return;
        // The target time is compared with Time.realtimeSinceStartup, so it is measured in real
        // seconds since startup; zero or less means the reward is ready now.
        float remainTime = UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup;
        if (remainTime <= 0)
        {
            getOnlineReward.isEnabled = true;
            GetOnlineRewardParticleSystemController.gameObject.SetActive(true);
            GetOnlineRewardParticleSystemController.Play(getOnlineReward.transform.position);
            // If the dimmer is already showing, the effect starts paused, just as OnDimmerShow
            // would leave it.
            if ( UIDimmer.instance.isShowed )
            {
                GetOnlineRewardParticleSystemController.Pause();
            }
            nextRewardTime.text = TextPool.Get(130);
        }
        else
        {
            getOnlineReward.isEnabled = false;
            StartCoroutine("UpdateRefreshTime");
        }
    }

    IEnumerator UpdateRefreshTime()
    {
        // Remaining time is truncated to whole seconds and rechecked every half second. With 0.7 s
        // left it truncates to 0 and ends the loop, after which the button and effect switch on as
        // in onOnlineRewardInfo.
        int remainTime = (int)(UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup);
        while (remainTime > 0)
        {
            nextRewardTime.text = CalendarUtil.timeToString(remainTime);
            yield return new WaitForSeconds(0.5f);
            remainTime = (int)(UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup);
        }

        getOnlineReward.isEnabled = true;

        GetOnlineRewardParticleSystemController.gameObject.SetActive(true);
        GetOnlineRewardParticleSystemController.Play(getOnlineReward.transform.position);

        nextRewardTime.text = TextPool.Get(130);
    }

    /// <summary>
    /// Pauses or resumes every effect on the panel together when a dimmer is shown or hidden.
    /// </summary>
    public void OnDimmerShow(bool isShow)
    {
        firstRoomBtn.PauseEffect(isShow);
        firstSingleBtn.PauseEffect(isShow);
        firstRankBtn.PauseEffect(isShow);
        GetOnlineRewardParticleSystemController.Pause(isShow);
    }
}
