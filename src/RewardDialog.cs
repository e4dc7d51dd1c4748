/*
 * Shows the post-match result: title, mode, a score count-up, a record or equipment-loss tab,
 * reward and repair panels, and a closing particle effect. On enable it renders at once if
 * CurrentRoom.selfFightDetail is already set. Otherwise it subscribes to
 * FightManager.onSelfFightDetail and renders when that event fires. On disable it unsubscribes,
 * releases loaded assets, resets to the record tab and clears the room's result data.
 * GlobalStatus.rewarding is true while the dialog is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.fight;
using com.syvanex.data;


public class RewardDialog : Dialog
{
    public UILabel mode;
    public CountAnimation score;
    public BattleRecordPanel recordPanel;
    public BattleRewardPanel rewardPanel;
    public EquipLossPanel equipLossPanel;
    public RewardRepairPanel repairPanel;
    public UIImageButton record;
    public UIImageButton equipLoss;
    public UIImageButton back;
    public UIImageButton repair;
    public ParticleSystemController effects;
    public GameObject effectPosProvider;
    public UISprite resultIcon;
    public UIButton btnBeVip;
    public TabEffectHolder EffectHolder;

    public GameObject winHuman;
    public GameObject winZombie;

    private AssetLoader loader;
	/// <summary>
	/// Almost fully transparent white, which SetTitle applies to the defeat icon.
	/// </summary>
	private static readonly Color InVisible;

	static RewardDialog()
	{
		InVisible = new Color(1f, 1f, 1f, 0.01f);
	}

    public override void Awake()
    {
        UIEventListener.Get(record.gameObject).onClick += OnRecord;
        UIEventListener.Get(equipLoss.gameObject).onClick += OnEquipLoss;
        UIEventListener.Get(back.gameObject).onClick += OnClose;
        UIEventListener.Get(repair.gameObject).onClick += OnRepair;
        UIEventListener.Get(btnBeVip.gameObject).onClick += OnBeVip;

        // The record and equipment-loss buttons work as a pair of tabs, and OnRecord and
        // OnEquipLoss set which one shows as pressed.
        record.holdPressed = equipLoss.holdPressed = true;

        // Reuses an AssetLoader already on this object or adds one; it is released on every
        // disable and on destroy.
        loader = gameObject.GetComponent<AssetLoader>() ?? gameObject.AddComponent<AssetLoader>();
    }

    public override void OnEnable()
    {
        base.OnEnable();
		
		GlobalStatus.rewarding = true;
        equipLoss.isPressed = false;
        // Starts on the record tab, which matches OnDisable leaving recordPanel active and
        // equipLossPanel inactive.
        record.isPressed = true;

        if (CurrentRoom.selfFightDetail != null)
        {
            StartCoroutine(RenderTask());
        }
        else
        {
            // The detail has not arrived yet, so rendering waits for the event; OnDisable removes
            // this handler.
            FightManager.onSelfFightDetail += onSelfDetail;
        }

    }

    public override void OnDisable()
    {
        base.OnDisable();

        loader.Release();

        NGUITools.SetActive(recordPanel.gameObject, true);
        NGUITools.SetActive(equipLossPanel.gameObject, false);

        FightManager.onSelfFightDetail -= onSelfDetail;
        // Clearing these makes the next enable wait for new data instead of rendering the previous
        // match again.
        CurrentRoom.fightResult = null;
        CurrentRoom.selfFightDetail = null;
        CurrentRoom.equipRepairCost.Clear();

		if (effects != null)
		{
            effects.gameObject.SetActive(false);
		}

        EffectHolder.Active(false);
		rewardPanel.rendered = false;
        recordPanel.Clear();
		
		GlobalStatus.rewarding = false;
		FightManager.CountDown();
    }
	
	public void OnDestroy()
	{
		loader.Release();
		loader = null;
	}

    private void onSelfDetail()
    {
        StartCoroutine(RenderTask());
    }

    void SetTitle()
    {
        if (CurrentRoom.instance.IsBiochemMode)
        {
            // In biochem mode a winside of 1 shows the human banner and any other value shows the
            // zombie banner, and the result icon is hidden.
            var humanWin = CurrentRoom.fightResult.winside == 1;
            winHuman.SetActive(humanWin);
            winZombie.SetActive(!humanWin);
            resultIcon.gameObject.SetActive(false);
        }
        else
        {
            winHuman.SetActive(false);
            winZombie.SetActive(false);
            var win = CurrentRoom.instance.isMyWin;
            resultIcon.gameObject.SetActive(true);
            resultIcon.spriteName = win ? "Icon_Victory" : "Icon_Defeat";
            // Victory is always white. Defeat is white only when IsBothSides is true, and
            // otherwise uses the nearly invisible colour.
            resultIcon.color = !win && !CurrentRoom.instance.IsBothSides ? InVisible : Color.white;
        }

        mode.text = EquipCondition.GetModeName(CurrentRoom.instance.gamemode, CurrentRoom.instance.equiplimitid);

        ScSelfFightDetail detail = CurrentRoom.selfFightDetail;
        if (detail == null)
        {
            // Title and mode are still set when detail is null; only the score animation is
            // skipped.
            return;
        }

        score.startValue = 0;
        score.valueToChange = detail.score;
    }

    IEnumerator RenderTask()
    {
        yield return 0;

        SetTitle();

		// Only the tab that is currently active renders here; the other tab renders when its
		// button is clicked.
		if (recordPanel.gameObject.activeInHierarchy)
		{ 
			yield return recordPanel.StartCoroutine(recordPanel.Render(loader));
		}
		else if (equipLossPanel.gameObject.activeInHierarchy)
		{
			yield return equipLossPanel.StartCoroutine(equipLossPanel.Render());
		}
		yield return StartCoroutine(rewardPanel.Render());
		yield return StartCoroutine(repairPanel.Render());

        // The effect plays after every panel has finished rendering, and only when ModalMgr
        // reports no open modal.
        if (effects != null && effectPosProvider != null && ModalMgr.IsEmpty)
        {
            if (!effects.gameObject.activeInHierarchy)
            {
                effects.gameObject.SetActive(true);
            }

            effects.Play(effectPosProvider.transform.position, false);
        }
    }

    private void OnRecord(GameObject go)
    {
        equipLoss.isPressed = false;
        record.isPressed = true;

        NGUITools.SetActive(equipLossPanel.gameObject, false);
        NGUITools.SetActive(recordPanel.gameObject, true);

        recordPanel.StartCoroutine(recordPanel.Render(loader));
        EffectHolder.Play(go);
    }

    private void OnEquipLoss(GameObject go)
    {
        record.isPressed = false;
        equipLoss.isPressed = true;

        NGUITools.SetActive(recordPanel.gameObject, false);
        NGUITools.SetActive(equipLossPanel.gameObject, true);

        equipLossPanel.StartCoroutine(equipLossPanel.Render());
        EffectHolder.Play(go);
    }

    private void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    private void OnRepair(GameObject go)
    {
        ScSelfFightDetail detail = CurrentRoom.selfFightDetail;
        if (detail == null)
        {
            return;
        }

        // A zero cost shows notice 317 and sends no request. A nonzero cost calls RepairLastEquips
        // only if CanRepair approves it.
        if (detail.reparecost == 0)
        {
            Callboard.Show(317);
            return;
        }

        if (UserManager.CanRepair(detail.reparecost))
        {
            FightManager.RepairLastEquips();
        }
    }

    void OnBeVip(GameObject go)
    {
        ModalMgr.Load("GoToBuy");
    }
}
