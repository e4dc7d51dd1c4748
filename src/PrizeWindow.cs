/*
 * Tabbed prize window that switches among the online prize, daily task and gift exchange panels,
 * with flags on the tabs marking claimable rewards. Awake wires all four tab buttons to OnSwitch
 * and hides the gift tab while isInReview is set. It also hides the popularisation tab and its
 * panel. OnEnable opens the task tab and subscribes four handlers, which OnDisable removes in
 * matching pairs. The task and reward events recompute the tab flags through AvailableFlags.
 */
using UnityEngine;
using System.Collections;
using com.syvanex;
using com.syvanex.data;

public class PrizeWindow : Window {
    public TabEffectHolder EffectHolder;
    public UIImageButton prizeGet;
    public UIImageButton taskGet;
    public UIImageButton giftGet;
    public UIImageButton popularize;

    public GameObject prizePanel;
    public GameObject taskPanel;
    public GameObject giftExchange;
    public GameObject popularisation;
    private OnlinePrizePanel onlinePrize;
    private FlagHolder prizeFlag;
    private FlagHolder taskFlag;

    public override void Awake() {
        base.Awake();
        onlinePrize = prizePanel.GetComponent<OnlinePrizePanel>();

        giftGet.gameObject.SetActive(!GlobalConfigs.isInReview);

        UIEventListener.Get(prizeGet.gameObject).onClick += OnSwitch;
        UIEventListener.Get(taskGet.gameObject).onClick += OnSwitch;
        UIEventListener.Get(giftGet.gameObject).onClick += OnSwitch;
        UIEventListener.Get(popularize.gameObject).onClick += OnSwitch;

        popularisation.SetActive(false);
        popularize.gameObject.SetActive(false);

        prizeFlag = prizeGet.GetComponent<FlagHolder>();
        taskFlag = taskGet.GetComponent<FlagHolder>();
    }

    public void OnEnable() {
        Switch(taskGet.gameObject, false);

        BaseDimmer.dimmerShow += OnDimmerShow;
        ActivityManager.DailyTaskAdvance += DailyTaskAdvance;

        UserManager.onOnlineRewardInfo += AvailableFlags;
        UserManager.dailyrewardGet += OnDailiRewardGet;
    }

    public override void OnDisable() {
        base.OnDisable();
        EffectHolder.Active(false);

        BaseDimmer.dimmerShow -= OnDimmerShow;
        ActivityManager.DailyTaskAdvance -= DailyTaskAdvance;

        UserManager.onOnlineRewardInfo -= AvailableFlags;
        UserManager.dailyrewardGet -= OnDailiRewardGet;
    }

    private void OnDimmerShow(bool isShow) {
        // This only switches effects off, never on: whenever a dimmer appears, or when one hides
        // while another dimmer or a form is still open.
        if (isShow || UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed || !FormMgr.IsEmpty) {
            EffectHolder.Active(false);
        }        
    }

    private void DailyTaskAdvance(int taskid) {
        AvailableFlags();
    }

    private void OnDailiRewardGet(com.syvanex.user.ScDailyRewardRet reward) {
        AvailableFlags();
    }

    private void AvailableFlags() {
        // A positive next-reward time that has passed in real seconds since startup means the
        // online prize can be claimed; zero or less counts as unavailable.
        bool prizeAvail = UserManager.nextOnlineRewardTime > 0 && UserManager.nextOnlineRewardTime <= Time.realtimeSinceStartup;
        // The prize tab is also flagged while today's daily reward is unclaimed (rewarded == 0).
        FlagHolder.Changed(prizeFlag, prizeAvail || UserManager.scDailyRewardInfo.rewarded == 0);
        FlagHolder.Changed(taskFlag, ActivityManager.IsDailyTaskAvail);
    }

    private void OnSwitch(GameObject go) {
        Switch(go, true);
    }

    private void Switch(GameObject go, bool render) {
        // While daily tasks are locked the switch aborts, leaving the buttons and panels
        // unchanged, including the call from OnEnable.
        if (go == taskGet.gameObject && !Deblocker.CheckOpen("DailyTask", true)) {
            return;
        }

        EffectHolder.Play(go);

        prizeGet.isPressed = go == prizeGet.gameObject;
        taskGet.isPressed = go == taskGet.gameObject;
        giftGet.isPressed = go == giftGet.gameObject;

        prizePanel.SetActive(go == prizeGet.gameObject);
        taskPanel.SetActive(go == taskGet.gameObject);
        giftExchange.SetActive(go == giftGet.gameObject);

        // render is false from OnEnable, so only tab clicks refresh the online prize panel here.
        if (render && prizePanel.activeInHierarchy) {
            onlinePrize.OnRenderTask();
        }
    }

    protected override IEnumerator RenderTask() {
        if (prizePanel.activeInHierarchy) {
            onlinePrize.OnRenderTask();
        }
        AvailableFlags();
        yield break;
    }
}
