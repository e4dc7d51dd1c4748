/*
 * Runs the top header bar. Awake registers click handlers for the user card, options, gem, honor
 * and back controls, and subscribes to window changes for the object's whole lifetime. OnEnable
 * and OnDisable pair the UserManager account and profile subscriptions, so the counters only
 * refresh while the bar is active. The back button is enabled only when the current window is a
 * child window; this is checked on enable and again on every window change. An account sync writes
 * the three counters directly, while an account-change event only sets their target values.
 */
using UnityEngine;

public class HeaderMgr : MonoBehaviour
{
    public static HeaderMgr instance;
	public CountAnimation goldCount;
	public CountAnimation moneyCount;
	public CountAnimation diamondCount;

    public UserInfo userInfo;

    public GameObject annoucementObject;

    public UISprite rollingBackGround;
    public RollingLabel rollingLabel;

    private string rollingMessage;

    public GameObject openOption;
    public UIButton backButton;

    public GameObject gem;
    public GameObject honor;

    public void Awake()
    {
        // The last instance to wake becomes the shared static reference.
        instance = this;

        UIEventListener.Get(userInfo.gameObject).onClick += OpenMyCard;
		// Only the options control is null-checked here.
		if (openOption != null)
		{
			UIEventListener.Get(openOption.gameObject).onClick += OpenOption;
		}
		
        UIEventListener.Get(gem).onClick += OpenRecharge;
        UIEventListener.Get(honor).onClick += OpenHonor;

        WindowMgr.onWindowChanged += onWindowChanged;
        UIEventListener.Get(backButton.gameObject).onClick += GoBack;
    }

    void GoBack(GameObject go)
    {
        // With an empty window history, the qualifying window loads MainWindow instead of going
        // back; any other window falls through to WindowMgr.GoBack.
        if (WindowMgr.mHistory.Count < 1)
        {
            // 比赛中，预选赛，就返回到预选赛界面，不退出预选赛
            QualifyingWindow qualifyingWindow = WindowMgr.current as QualifyingWindow;
            if (qualifyingWindow != null)
            {
                WindowMgr.LoadWindow("MainWindow");
                return;
            }
        }

        WindowMgr.GoBack(go);
    }

    void onWindowChanged(Window current)
    {
        backButton.isEnabled = (current.childWindow);
    }

    public void OnEnable()
    {
        backButton.isEnabled = (WindowMgr.current != null && WindowMgr.current.childWindow);

        // Both refreshes run at once, so values that changed while the bar was disabled show
        // before the events start arriving.
        onUserInfoLoaded();
        onSynAccount();

        UserManager.onAccountChange += onAccountChange;
        UserManager.onUserInfoLoaded += onUserInfoLoaded;
        UserManager.onSynAccount += onSynAccount;
    }

    static void OpenMyCard(GameObject sender)
    {
		WindowMgr.LoadWindow("MyCardWindow");
    }


    void onSynAccount()
    {
        moneyCount.SetText(UserManager.userInfo.money, true);
        goldCount.SetText(UserManager.userInfo.gold, true);
        diamondCount.SetText(UserManager.userInfo.diamond, true);
    }

    void onUserInfoLoaded()
    {
        // Rendering is skipped until the profile is loaded; the onUserInfoLoaded event calls this
        // again once it is.
        if (UserManager.isUserInfoLoaded)
        {
            StartCoroutine(userInfo.Render());
        }
    }

    void onAccountChange(int money, int gold, int diamond)
    {
        moneyCount.valueToChange = money;
        goldCount.valueToChange = gold;
        diamondCount.valueToChange = diamond;
    }

    void OpenOption(GameObject sender)
    {
        DialogMgr.Load("Options");
    }

    public void OnDisable()
    {
        UserManager.onAccountChange -= onAccountChange;
        UserManager.onUserInfoLoaded -= onUserInfoLoaded;
        UserManager.onSynAccount -= onSynAccount;
    }

    public void OnDestroy()
    {
        WindowMgr.onWindowChanged -= onWindowChanged;
    }

    void OpenRecharge(GameObject sender)
    {
        RechargeManager.GoRecharge(true);
    }

    void OpenHonor(GameObject sender)
    {
        // The tab is set before showing, so the recharge window opens on the honor exchange page.
        RechargeWindow window = WindowMgr.GetWindow("RechargeWindow") as RechargeWindow;
        if (window != null)
            window.tab = RechargeWindow.Tab.ExchangeHonor;

        WindowMgr.Show(window, true, false);
    }
}
