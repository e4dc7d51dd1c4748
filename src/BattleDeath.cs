/*
 * Drives the death screen shown while the local hero is dead: it offers a reborn button and
 * countdown when relive is allowed, lets the user cycle through living navigable players, and
 * mirrors the viewed player's HP, armor and medals. Awake registers for death and injury events
 * and for button clicks, OnEnable decides whether reborn is offered, CountDownDead starts the
 * timer and shows the hero, and View with FindAlive moves between players. The player on screen is
 * kept in viewObj, which OnDisable clears so cycling restarts from the ends of the list. Reborn
 * indicators are torn down both after a reborn attempt and on disable.
 */
using client.data;
using System;
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;

public class BattleDeath : Window
{
    public static BattleDeath Instance { get; private set; }

    public UILabel hp;
    public UILabel ac;
    public UISlider acSlider;
    public UISlider hpSlider;
    public GameObject rebornTip;
    public Countdown rebornTime;
    public TeamViewItem playerInfo;
    public GameObject backBtn;
    public GameObject forwardBtn;
    public GameObject rebornBtn;

    private EffectCharger rebornEffect;
    private PlayerData viewObj;

    public void OnEnable()
    {
        // Reborn is offered only when relive is available and the player is neither an observer
        // nor in biochem mode; the tip and the button follow this one flag together.
        bool relived = client.DataPool.HasRelive && !client.DataPool.IsObserver && !client.DataPool.IsBiochemMode;
        rebornTip.SetActive(relived);
        rebornBtn.SetActive(relived);
        if (relived)
        {
            // The charger is looked up once and cached; ClearIndicators relies on it being
            // non-null to detach it.
            if (rebornEffect == null)
            {
                rebornEffect = rebornBtn.GetComponent<EffectCharger>();
            }
            rebornEffect.Attach();
            Indicators.Instance.IndicateRelive(rebornBtn);
        }
    }

    public void Reborn()
    {
        // Null is passed as the sender because onReborn does not use it; HasRelive is checked here
        // because this public entry is not limited to the button.
        if (client.DataPool.HasRelive)
        {
            onReborn(null);
        }
    }

    public void View(bool forward)
    {
        PlayerData data = FindAlive(forward);
        // Switches only to a different player, or re-issues the same player while the seeker
        // camera is active; otherwise pressing a nav button when the same player comes back does
        // nothing.
        if (data != null && (data != viewObj || (ASeeker.SeekerCamera != null && ASeeker.SeekerCamera.gameObject.activeInHierarchy)))
        {
            GameUIFacade.onViewPlayer(data.roleid);
            UpdateInfo(data);
        }
    }

    void onBack(GameObject sender)
    {
        View(false);
    }

    void onForward(GameObject sender)
    {
        View(true);
    }

    /// <summary>
    /// Walks the navigable list circularly, starting one step past the viewed player and testing
    /// each entry at most once. Example with 4 entries and viewObj at index 3 going forward: index
    /// 4 wraps to 0, then 1, 2, 3, and if none is alive the result is null. With no viewObj, or one
    /// not in the list, IndexOf gives -1, so forward starts at 0 while back gives -2 and wraps to
    /// the last entry.
    /// </summary>
    PlayerData FindAlive(bool forward)
    {
        List<int> navs = client.DataPool.NavigablePlayers();
        if (navs.Count < 1)
        {
            return null;
        }
        int step = forward ? 1 : -1;
        int index = step + (viewObj != null ? navs.IndexOf(viewObj.roleid) : -1);
        int count = 0;
        if (index < 0)
        {
            index = navs.Count - 1;
        }
        else if (index >= navs.Count)
        {
            index = 0;
        }
        // count caps the loop at one full pass, so a list with no living player ends instead of
        // spinning.
        while (count++ < navs.Count)
        {
            PlayerData data = client.DataPool.GetPlayerData(navs[index]);
            if (data != null && data.Alive)
            {
                return data;
            }
            index += step;
            if (index <    0)
            {
                index = navs.Count-1;
            }
            else if (index >= navs.Count)
            {
                index = 0;
            }
        }
        return null;
    }

    void onReborn(GameObject sender)
    {

        // ReliveCount + 1 is passed so the check covers the next purchase; the count only grows
        // when the purchase goes through.
        com.syvanex.data.Price price = GameData.instance.getPrice(Reborn_Price_ID);
        if (UserManager.CanBuy(price, ExpenseData.ReliveCount + 1))
        {// 购买复活
		   GameUIFacade.onRecover();
            ExpenseData.ReliveCount++;
            TalkingDataGA.OnEvent("relive","true");    
        }
        // Indicators are cleared whether or not the purchase succeeded.
        ClearIndicators();
    }

    void UpdateInfo(PlayerData data)
    {
        if (data == null)
        {
            return;
        }
        // Recorded before rendering so View and OnPlayerUpdate compare against this player.
        viewObj = data;

        UpdateHPAC(data);

        TeammateInfo info = new TeammateInfo()
        {
            roleid = data.roleid,
            name = data.name,
            head = data.head,
            rank = data.rank,
		    weaponid = data.weaponid
        };
        // Medals come from the room's user info when online, or from the local profile when
        // offline and the player is the hero; in any other case an empty dictionary is shown and
        // medalCount keeps its default.
        Dictionary<int, int> medalsshow = new Dictionary<int, int>();
        if (Status.online)
        {
            BattleSidePlayer player = CurrentRoom.instance.getUserInfo(data.roleid);
            if (player != null)
            {
                medalsshow = player.playerInfo.prop.medals;
                info.medalCount = UserManager.GetMetalCount(medalsshow);
            }
        }
        else if (client.DataPool.IsHero(data.roleid))
        {
            medalsshow = UserManager.userInfo.pro.medals;
            info.medalCount = UserManager.GetMetalCount(medalsshow);
        }
        info.medalsshow = medalsshow;
        playerInfo.data = info;
        playerInfo.ForceRender();
    }

    void UpdateHPAC(PlayerData data)
    {
        ac.text = data.ac.ToString(CultureInfo.InvariantCulture);
        // HP is rounded up for the label, so a value like 0.4 shows 1 rather than 0.
        hp.text = Mathf.CeilToInt(data.hp).ToString(CultureInfo.InvariantCulture);
        // Both sides are cast to float so the ratio keeps its fraction, e.g. ac 30 of acmax 100
        // gives 0.3; a zero maximum yields an empty slider instead of a division by zero.
        acSlider.sliderValue = (data.acmax != 0) ? (float)data.ac / (float)data.acmax : 0;
        hpSlider.sliderValue = (data.hpmax > 0) ? data.hp / data.hpmax : 0;
    }

    public override void Awake()
    {
        base.Awake();
        // Instance is published for other code to reach the window; OnDestroy resets it and
        // removes the same two listeners.
        Instance = this;

        EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerUpdate);
        EventManager.AddListener(BattleEvent.Player_Injure, OnPlayerUpdate);

        UIEventListener.Get(forwardBtn).onClick += onForward;
        UIEventListener.Get(backBtn).onClick += onBack;
        UIEventListener.Get(rebornBtn).onClick += onReborn;
    }

    public void CountDownDead(int waittime)
    {
        // Ignored while the window is disabled or hidden, so a call before it appears starts no
        // countdown.
        if (enabled && gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            rebornTime.Reset(waittime);
            // Negative wait times are clamped to zero.
            if (rebornTime.time < 0)
            {
                rebornTime.time = 0;
            }
            // The countdown runs only when relive is available; otherwise the time is set but not
            // started.
            if (client.DataPool.HasRelive)
            {
                rebornTime.StartJob();
            }
            // The screen starts by showing the hero's own stats.
            UpdateInfo(client.DataPool.HeroData);
        }
    }

    void OnPlayerUpdate(GameEvent e)
    {
        if (enabled && gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            PlayerData data = (PlayerData)e.data;
            // Only the player currently on screen is refreshed; the event data must be a
            // PlayerData or the cast throws.
            if (viewObj != null && viewObj == data)
            {
                UpdateInfo(data);
            }
        }
    }

    public override void OnDisable()
    {
        // Clearing viewObj makes the next FindAlive start from the first or last navigable player.
        viewObj = null;
        ClearIndicators();
        base.OnDisable();
    }

    public override void OnDestroy()
    {
        Instance = null;
        EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerUpdate);
        EventManager.RemoveListener(BattleEvent.Player_Injure, OnPlayerUpdate);
    }

    private void ClearIndicators()
    {
        if (rebornEffect != null)
        {
            rebornEffect.Detach();
        }
        if (Indicators.Instance != null)
        {
            Indicators.Instance.Close();
        }
    }

    public const int Reborn_Price_ID = 5;
}
