/*
 * Runs the slot machine form. Stake buttons place a bet through Strengthener, and start or
 * multi-bet ask Strengthener.GoStart to spin. Strengthener then raises ThriceSlot, ExtraSlot,
 * SlotEnd and StudyPoint, which start the TumbleSlot reels and refresh the labels. When the last
 * reel stops, its Completed event comes back here and either spins again in multiple mode or shows
 * the add panel, where the player can add a fourth reel or collect. Most input handlers return
 * early while any reel is spinning, and every subscription made in OnEnable is undone in
 * OnDisable.
 */
using System.Globalization;
using UnityEngine;

public class SlotForm : FForm
{
	public UIButton start;
	public UIButton mult;
	public UIButton add;
	public UIButton gain;
	public UIImageButton close;
	
	public GameObject showRateInfoDialog;

	public TumbleSlot[] slots;
	public TumbleSlot slotAdd;

	public UILabel point;
	public UILabel honor;
	public UILabel gem;
	
	public ShowGirls girls;
	
	public SlotStake stakeHonor;
	public SlotStake stakeHonor10;
	public SlotStake stakeGem1;
	public SlotStake stakeGem10;
	public SlotStake stakeGem100;

	public UILabel priceHonor;
	public UILabel priceAppend;
	public UILabel priceHonor10;
	
	public GameObject ratePanel;
	public GameObject startPanel;
	public GameObject addPanel;
	
	public override void Awake()
	{    
		base.Awake();
        UIEventListener.Get(start.gameObject).onClick += OnStart;
		UIEventListener.Get(add.gameObject).onClick += OnAdd;
		UIEventListener.Get(mult.gameObject).onClick += OnMult;
		UIEventListener.Get(gain.gameObject).onClick += OnGain;
		UIEventListener.Get(close.gameObject).onClick += OnClose;
		UIEventListener.Get(showRateInfoDialog.gameObject).onClick += onShowRateInfo;		// 显示倍率信息
		
		UIEventListener.Get(stakeHonor.gameObject).onClick += DoBetHonor;
		UIEventListener.Get(stakeHonor10.gameObject).onClick += DoBetHonor10;
		UIEventListener.Get(stakeGem1.gameObject).onClick += DoBetGem1;
		UIEventListener.Get(stakeGem10.gameObject).onClick += DoBetGem10;
		UIEventListener.Get(stakeGem100.gameObject).onClick += DoBetGem100;

		point.transform.localPosition = new Vector3(0, -2, -1);
		honor.transform.localPosition = new Vector3(0, -2, -1);
		gem.transform.localPosition = new Vector3(0, -2, -1);
	}

	private void onShowRateInfo(GameObject go)
	{
		DialogMgr.Load("OddsTable");
	}

	private void DoBetHonor(GameObject go)
	{
        DoStake(go, 1, Strengthener.PriceHonor);
	}

	private void DoBetHonor10(GameObject go)
	{
		DoStake(go, 1, Strengthener.PriceHonor * 10);
	}

	private void DoBetGem1(GameObject go)
	{
		DoStake(go, 0, 1);
	}

	private void DoBetGem10(GameObject go)
	{
        DoStake(go, 0, 10);
	}

	private void DoBetGem100(GameObject go)
	{
        DoStake(go, 0, 100);
	}

    /// <summary>
    /// Does nothing mid-spin. Type 1 is used for honor stakes and 0 for gem stakes, and times is
    /// the stake amount; afterwards the chip is marked and the girl text is refreshed in its reset
    /// state.
    /// </summary>
    private void DoStake(GameObject go, int type, int times)
    {
        if (IsStartup)
            return;

        go.GetComponent<SlotStake>().Select();
        Strengthener.DoStake(type, times);
        UpdateBase(true, 0, 3);
    }

    public override void OnEnable()
    {
        // Each time the form opens, the bet is cleared and the base honor price is staked, so the
        // single honor chip starts selected and both honor price labels match it.
        Strengthener.ResetBet();
		int stake = Strengthener.PriceHonor;
        Strengthener.DoStake(1, stake);
		
		priceHonor.text = stake.ToString (CultureInfo.InvariantCulture);
		priceHonor10.text = (stake * 10).ToString (CultureInfo.InvariantCulture);
		
		stakeHonor.Select ();
		
        UpdateBase(true, 0, 3);
        UpdateAccount();
        SetState(true, false);

		Strengthener.StudyPoint += OnStudyPoint;
        Strengthener.ThriceSlot += OnThriceSlot;
        Strengthener.ExtraSlot += OnExtraSlot;
        Strengthener.SlotEnd += OnGainPoint;
        UserManager.onAccountChange += OnAccountChanged;
        // Only the third reel's Completed is hooked. It starts with the longest delay (0.25 s) and
        // every reel spins for the same time, so it stops last.
        slots[2].Completed += ThriceCompleted;
        slotAdd.Completed += ExtraCompleted;
		
        base.OnEnable();
    }

	public override void OnDisable()
	{
		Strengthener.StudyPoint -= OnStudyPoint;
        Strengthener.ThriceSlot -= OnThriceSlot;
        Strengthener.ExtraSlot -= OnExtraSlot;
        Strengthener.SlotEnd -= OnGainPoint;
        UserManager.onAccountChange -= OnAccountChanged;
        slots[2].Completed -= ThriceCompleted;
        slotAdd.Completed -= ExtraCompleted;

        base.OnDisable();
    }

	private void UpdateBase(bool reset, int sames, int slotCount)
	{
		point.text = TextPool.Get(365, Formatter.ToMiriade(Strengthener.studyPoint, 100000000));

		// Reset uses 200 and 100000 as base values instead of the odds. Both are scaled by
		// multiple and floored at 200 × multiple; for example, multiple 2 with odds 50 gives 100,
		// which is raised to 400.
		int nowCount = (reset ? 200 : Strengthener.GetOdds(slotCount)) * Strengthener.multiple;
        int topCount = (reset ? 100000 : Strengthener.GetTopIncome()) * Strengthener.multiple;
        int topBase = 200 * Strengthener.multiple;
        if (nowCount < topBase)
            nowCount = topBase;
        if (topCount < topBase)
            topCount = topBase;

		if (girls != null) {
            // A slotCount of 4 only comes from the extra reel, and it selects the extra-gain
            // speech.
            girls.Say(slotCount > 3, sames, nowCount, topCount);
		}

	}

    private void UpdateAccount()
    {
		honor.text = TextPool.Get(366, Formatter.ToMiriade(UserManager.GetHornor(), 100000000));
        gem.text = TextPool.Get(367, Formatter.ToMiriade(UserManager.GetGem(), 100000000));
    }

    /// <summary>
    /// (true,false) is idle with stakes clickable, (false,false) is spinning, and (false,true)
    /// shows the add panel after a three-reel result. Rate-panel colliders are enabled only when
    /// begin is true.
    /// </summary>
    private void SetState(bool begin, bool end)
    {
        startPanel.SetActive(begin);
        addPanel.SetActive(end);
            
        Collider[] colls = ratePanel.GetComponentsInChildren<Collider>();
        foreach (Collider coll in colls)
        {
            coll.enabled = begin;
        }
    }

    /// <summary>
    /// True while the extra reel or any main reel is still spinning.
    /// </summary>
    private bool IsStartup
    {
        get
        {
            if (slotAdd.IsStartup)
                return true;
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i].IsStartup)
                    return true;
            }
            return false;
        }
    }

    private void OnStart(GameObject go)
    {
		if (IsStartup)
            return;
		
		// A plain start runs once with multiple mode off, so ThriceCompleted will not chain
		// further spins.
		Strengthener.MultiTimes = 1;
		Strengthener.Mutiple = false;
		Startup(Strengthener.MultiTimes);
    }

    private void OnAdd(GameObject go)
    {
		if (IsStartup)
            return;

        // Adding needs remaining append chances and is refused once the fourth slot is already at
        // maximum profit; each refusal shows its own callboard message.
        if (Strengthener.AppSurplus <= 0)
        {
            Callboard.Show(328);
            return;
        }

        if (Strengthener.IsMaxProfit(Strengthener.slot4))
        {
            Callboard.Show(330);
            return;
        }
        Strengthener.GoExtra();
    }

	private void OnMult(GameObject go){
	    
		MultiBetDialog dlg = (MultiBetDialog)DialogMgr.Load("10TimesResearch");
		if(null != dlg){
			dlg.MultBet += MultBet;
			
		}
	}
	
	private void MultBet(int times){
		
		Startup(times);
	}

    private void OnGain(GameObject go)
    {
		if (IsStartup)
            return;

        // Ends the round in Strengthener, then returns the reels and panels to idle.
        Strengthener.GoEnd();
        Restore();
    }

    private void OnClose(GameObject go)
    {
		if (IsStartup)
            return;

		Strengthener.GoEnd();
        FormMgr.Hide(this);
    }

	private void OnStudyPoint(int val)
    {
        UpdateBase(true, 0, 3);
    }

    private void OnThriceSlot(int v1, int v2, int v3)
    {
        close.isEnabled = false;
        // Staggered waits make the reels start, and therefore stop, from left to right.
        slots[0].Startup(v1, 0);
        slots[1].Startup(v2, 0.125f);
        slots[2].Startup(v3, 0.25f);
    }

    private void OnExtraSlot(int v)
    {
        close.isEnabled = false;
        slotAdd.Startup(v, 0);
        // While chances remain, the append price is recomputed from the three-reel match count.
        if (Strengthener.AppSurplus > 0)
            RefreshPrice(Strengthener.GetSames(3));
    }

    private void OnGainPoint(int val)
    {
        if (val > 0)
            Callboard.Show(356, val);
		
		// Returns to idle once no multi-bet spins remain or the match count reaches the pause
		// threshold.
		if(Strengthener.MultiTimes <= 0 
			|| Strengthener.GetSames(3) >= Strengthener.PauseSames) {
			SetState(true, false);
		}
    }

    private void OnAccountChanged(int gold, int gemValue, int honorValues)
    {
        UpdateAccount();
    }

    private void ThriceCompleted()
    {
        close.isEnabled = true;
		
		// Each finished three-reel spin uses up one of the multi-bet count.
		Strengthener.MultiTimes --;
        int sames = Strengthener.GetSames(3);
        AwardAudio(sames);
        FocusSlots();

        // In multiple mode, a result below the pause threshold ends the round and spins again with
        // the remaining count. If none remain, or the new start is refused, everything is
        // restored.
        if (Strengthener.Mutiple && sames < Strengthener.PauseSames)
        {
            // 重新抽奖一次
            Strengthener.GoEnd();
            if (Strengthener.MultiTimes < 1 || !Strengthener.GoStart(Strengthener.MultiTimes, false))
                Restore();
        }
        else
        {
            SetState(false, true);
            UpdateBase(false, sames, 3);

            if (Strengthener.AppSurplus > 0)
                RefreshPrice(sames);
        }
    }


    private void ExtraCompleted()
    {
        close.isEnabled = true;
        int sames = Strengthener.GetSames(4);
        AwardAudio(sames);
        FocusSlots();
        UpdateBase(false, sames, 4);
    }

    private void FocusSlots()
    {
        slotAdd.Focus();
        for (int i = 0; i < slots.Length; i++)
            slots[i].Focus();
    }

    private void AwardAudio(int sames)
    {
        // Two, three and four matches each have their own clip; any other count falls back to the
        // default one.
        switch (sames)
        {
            case 2:
                AudioTools.PlayAudio(47);
                break;
            case 3:
                AudioTools.PlayAudio(48);
                break;
            case 4:
                AudioTools.PlayAudio(49);
                break;
            default:
                AudioTools.PlayAudio(50);
                break;
        }
    }

    private void RefreshPrice(int sames)
    {
        if (sames > 0)
        {
            int max = Strengthener.GetMaxSlot4();
            // dim counts the append chances used out of 3; for example, AppSurplus 2 gives dim 1.
            // The price is then scaled by multiple.
            int dim = 3 - Strengthener.AppSurplus;
            priceAppend.text = string.Format("{0}", Strengthener.GetAppendPrice(sames, max, dim) * Strengthener.multiple);
        }
    }

    private void Startup(int times)
    {
        // Panels switch to the spinning state only when Strengthener accepts the start.
        if (Strengthener.GoStart(times, true))
        {
            SetState(false, false);
        }
    }

    private void Restore()
    {
        slotAdd.Restore();
        for (int i = 0; i < slots.Length; i++)
            slots[i].Restore();
        SetState(true, false);
    }
}
