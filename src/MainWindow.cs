/*
 * Main lobby window whose buttons open other windows and dialogs, and whose flags mark talent
 * points, free gacha and claimable prizes. Awake wires the buttons and caches the three flag
 * holders. Start loads a links prefab under the Center child, and RenderTask sets the first state
 * of the charge icon and the flags. OnEnable and OnDisable subscribe and unsubscribe the manager
 * events that refresh them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.user;

public class MainWindow : Window {
    public GameObject weekCard;
    public GameObject vipGift;
    public GameObject firstCharge;
    public UISprite chargeIcon;

    public GameObject annonce;
    public GameObject gacha;
    public GameObject onlinePrize;
    public GameObject activity;
    public GameObject equip;
    public GameObject talent;
    public GameObject ranking;
    public GameObject dailyTask;
    public GameObject quickGame;
    public GameObject advertise;

    private FlagHolder talentFlag;
    private FlagHolder onlineFlag;

    private FlagHolder gachaFlag;

    override public void Awake() 
    {
        base.Awake();

        UIEventListener.Get(weekCard).onClick 		+= OnWeekCard;
        UIEventListener.Get(vipGift).onClick 		+= OnVipGift;
        UIEventListener.Get(firstCharge).onClick 	+= OnFirstCharge;

        UIEventListener.Get(annonce).onClick		+= OnAnnounce;
        UIEventListener.Get(gacha).onClick			+= OnGacha;
        UIEventListener.Get(onlinePrize).onClick	+= OnlinePrize;
        UIEventListener.Get(activity).onClick		+= OnActivity;
        UIEventListener.Get(equip).onClick			+= OnEquip;
        UIEventListener.Get(talent).onClick			+= OnTalent;
        UIEventListener.Get(ranking).onClick		+= OnRanking;
        UIEventListener.Get(dailyTask).onClick		+= OnDailyTask;
        UIEventListener.Get(advertise).onClick      += OnAdvertise;
        UIEventListener.Get(quickGame).onClick		+= OnQuickGame;

        talentFlag = talent.GetComponent<FlagHolder>();
        onlineFlag = onlinePrize.GetComponent<FlagHolder>();
        gachaFlag = gacha.GetComponent<FlagHolder>();
    }

    public IEnumerator Start()
    {
        GameObject content = null;
        GameObject links = null;
        Transform item_fb = null;
        Transform item_home = null;

        // The prefab is attached only if a Center child exists, and each link is wired only if its
        // named child is found, so a missing child just leaves that link inert.
        yield return loader.Load("links");

        content = AssetLoader.getResource<GameObject>("links");
        Transform mainView = transform.Find("Center");
        if (mainView != null)
        {
            links = NGUITools.AddChild(mainView, content);
            item_fb = links.transform.FindChild("facebook");
            if (item_fb != null)
            {
                UIEventListener.Get(item_fb.gameObject).onClick += OnFaceBook;
            }

            item_home = links.transform.FindChild("home");
            if (item_home != null)
            {
                UIEventListener.Get(item_home.gameObject).onClick += OnHome;
            }
        }
    }

    void OnFaceBook(GameObject go)
    {
        GWPlugin.openUrl("https://www.facebook.com/examplegamepage");
    }

    void OnHome(GameObject go)
    {

        GWPlugin.openUrl("http://game.example/index.html");
    }

    protected override IEnumerator RenderTask()
    {
        yield return null;



        // The current first-recharge state is applied before subscribing, so the icon is right
        // even if no change event ever fires.
        OnRechangeCharged();
        // Unlike the other events, this one is subscribed during rendering rather than in
        // OnEnable; OnDisable removes it with the rest.
        RechargeManager.FirstRechargeChanged += OnRechangeCharged;

        PointChanged();

        OnlineChanged();
        UserManager.CheckShowAnnouce();
        UserManager.TrytTriggerWeaponInstrument();

        OnGachaChanged();
    }

    public void OnEnable()
    {
        ActivityManager.DailyTaskAdvance += DailyTaskAdvance;
        TalentManager.PointChanged += PointChanged;

        UserManager.dailyrewardGet += OnDailiRewardGet;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        ActivityManager.DailyTaskAdvance -= DailyTaskAdvance;
        TalentManager.PointChanged -= PointChanged;
        UserManager.dailyrewardGet -= OnDailiRewardGet;
        RechargeManager.FirstRechargeChanged -= OnRechangeCharged;

        // All three flags are cleared on disable; RenderTask and the event handlers set them again
        // later.
        FlagHolder.Changed(talentFlag, false);
        FlagHolder.Changed(onlineFlag, false);
        FlagHolder.Changed(gachaFlag, false);
    }

    void PointChanged()
    {
        // While Talent is not open, the flag keeps its previous value.
        if (Deblocker.CheckOpen("Talent", false))
        {
            FlagHolder.Changed(talentFlag, TalentManager.PointAvailable);
        }
    }

    void OnGachaChanged()
    {
        FlagHolder.Changed(gachaFlag, ActivityManager.HasFreeGacha);
    }

    /// <summary>
    /// The task id is ignored; every prize source is recomputed.
    /// </summary>
    void DailyTaskAdvance(int taskid)
    {
        UpdatePrizeState();
    }

    void OnlineChanged()
    {
        UpdatePrizeState();
    }

    private void OnDailiRewardGet(ScDailyRewardRet reward)
    {
        UpdatePrizeState();
    }

    void UpdatePrizeState()
    {
        // The flag turns on if any source is claimable: the daily reward is still unclaimed
        // (rewarded is 0), an online reward time has passed, or a daily task is available. A
        // nextOnlineRewardTime of 0 or less never counts; at 120, it counts once
        // realtimeSinceStartup reaches 120. Time is checked only when an event or render calls
        // this, not continuously.
        bool hasPrizeAvailable = (UserManager.scDailyRewardInfo.rewarded == 0)
                                || (0 < UserManager.nextOnlineRewardTime
                                    && UserManager.nextOnlineRewardTime <= Time.realtimeSinceStartup)
                                || ActivityManager.IsDailyTaskAvail;

        FlagHolder.Changed(onlineFlag, hasPrizeAvailable);
    }

    private void OnRechangeCharged()
    {
        if (chargeIcon != null)
        {
            // The charge icon is visible only while HasFirstRecharge is false.
            chargeIcon.gameObject.SetActive(!RechargeManager.HasFirstRecharge);
        }
    }

    void OnWeekCard(GameObject go)
    {
        WindowMgr.LoadWindow("WeekCardWindow");
    }

    void OnVipGift(GameObject go)
    {
        // The form is switched to its Packs panel before it is shown; a null window does nothing.
        ActivityForm window = (ActivityForm)WindowMgr.GetWindow("ActivityForm");
        if (window != null)
        {
            window.Render(ActivityForm.PanelType.Packs);
            WindowMgr.Show(window);
        }
    }

    void OnFirstCharge(GameObject go)
    {
        RechargeManager.GoRecharge(true);
    }

    void OnAnnounce(GameObject go)
    {
        DialogMgr.Load("Annoncement");
    }

    void OnGacha(GameObject go)
    {
        WindowMgr.LoadWindow("GachaWindow");
    }

    void OnlinePrize(GameObject go)
    {
        WindowMgr.LoadWindow("PrizeWindow");
    }

    void OnActivity(GameObject go)
    {
        MainUI.mainUI.ShowInFullScreen("RouletteWindow");
    }

    void OnEquip(GameObject go)
    {
        WindowMgr.LoadWindow("EquipWindow");
    }

    void OnTalent(GameObject go)
    {
        if (Deblocker.CheckOpen("Talent", true))
        {
            WindowMgr.LoadWindow("TalentWindow");
        }
    }

    void OnRanking(GameObject go)
    {
        WindowMgr.LoadWindow("RankingWindow");
    }

    void OnDailyTask(GameObject go)
    {
        WindowMgr.LoadWindow("BarrackWindow");
    }

    void OnAdvertise(GameObject go)
    {
    }

    void OnQuickGame(GameObject go)
    {
        // Rank 19 or lower calls FightManager.ShowLine(true). Rank 20 and above creates an AI
        // ranking match and opens the qualifying window flagged for quick join.
        if (UserManager.GetRank() <= 19)
        {
            FightManager.ShowLine(true);
        }
        else
        {
            RankManager.Create(eRankType.AI);
            QualifyingWindow window = (QualifyingWindow)WindowMgr.GetWindow("QualifyingWindow");
            window.isQuickJoin = true;
            WindowMgr.Show(window);
        }
    }
}
