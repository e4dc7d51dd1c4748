/*
 * Window with two tabs, recharge and honor exchange, each backed by an ExchangePanel, with one
 * panel active at a time. Tab buttons, the tab property and OnEnable all route to onRecharge or
 * onExchangeHonor, which mark the buttons, activate the panel and remember it in current. A
 * non-null sender also fades the window in and calls the panel's OnShow when the fade ends.
 * RenderTask shows the current panel and defaults to recharge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class RechargeWindow : Window {

    public ParticleSystemController effect;
    public UIImageButton recharge;
    public UIImageButton exchangeGold;
    public ExchangePanel rechargePanel;
    public ExchangePanel exchangeHonorPanel;
    public UILabel rechargeInfo;

    public enum Tab : int {
        Recharge,
        ExchangeHonor
    }

    private Tab _tab = Tab.Recharge;
    private ExchangePanel current;

    public Tab tab
    {
        get { return _tab; }
        set
        {
            // While the window is hidden, the setter only swaps which panel object is active and
            // leaves current untouched, so the next OnEnable still switches through Switch.
            if (_tab != value)
            {
                _tab = value;

                if (this.gameObject.activeInHierarchy)
                {
                    Switch(true);
                }
                else if (tab == Tab.Recharge)
                {
                    rechargePanel.gameObject.SetActive(true);
                    exchangeHonorPanel.gameObject.SetActive(false);
                }
                else
                {
                    rechargePanel.gameObject.SetActive(false);
                    exchangeHonorPanel.gameObject.SetActive(true);
                }
            }

        }
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(recharge.gameObject).onClick += onRecharge;
        UIEventListener.Get(exchangeGold.gameObject).onClick += onExchangeHonor;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        
        // This sets the field rather than the property, so no panel switch runs while disabling,
        // and the next enable opens on the recharge tab.
        this._tab = Tab.Recharge;
        BaseDimmer.dimmerShow -= OnDimmerShow;

        if (this.effect != null && this.effect.gameObject != null)
        {
            this.effect.gameObject.SetActive(false);
        }
    }

    private void onRecharge(GameObject sender=null)
    {
        this.recharge.isPressed = true;
        this.exchangeGold.isPressed = false;

        // If this panel is already current, only the button states are refreshed, with no effect
        // or fade.
        if (current == rechargePanel)
        {
            return;
        }

		if ( sender != null ) effect.Play(this.recharge.transform.position,  false);

        if (sender != null)
        {
            var ta = TweenAlpha.Begin(this.gameObject, 0.5f, 0f, 1f);
            ta.onFinished += triggerShow;
        }

        current = rechargePanel;
        exchangeHonorPanel.gameObject.SetActive(false);
        current.gameObject.SetActive(true);
    }

    private void onExchangeHonor(GameObject sender=null)
    {
        this.recharge.isPressed = false;
        this.exchangeGold.isPressed = true;

        if (current == exchangeHonorPanel)
        {
            return;
        }

        // Unlike onRecharge, the effect here plays even when there is no sender.
        effect.Play(exchangeGold.transform.position, false);

        if (sender != null)
        {
            var ta = TweenAlpha.Begin(this.gameObject, 0.5f, 0f, 1f);
            ta.onFinished += triggerShow;
        }

        current = exchangeHonorPanel;
        rechargePanel.gameObject.SetActive(false);
        current.gameObject.SetActive(true);
    }

    private void triggerShow(UITweener tweener)
    {
        current.OnShow();
    }
	
	protected override IEnumerator RenderTask()
	{
		if (current != null)
		{
			current.OnShow();
		}
		else
		{
			// On a first render with no panel chosen yet, the window falls back to the recharge
			// tab.
			current = rechargePanel;
			recharge.isPressed = true;
			current.OnShow();
		}
		yield break;
	}

    public void OnEnable()
    {
		// For example, a remaining time of 3600 with cashgemall 200 shows the countdown text. A
		// time of 0, or cashgemall of 600 or more, shows the fixed text.
		bool show = UserManager.RechargeRewardRemainTime > 0 && RechargeData.cashgemall < 600;
		if (show){
			rechargeInfo.text = TextPool.Get(30004, ActivityManager.FormatRemaineTime(UserManager.RechargeRewardRemainTime));
		}else{
			rechargeInfo.text = TextPool.Get(30005);
		}

        // Passing false means no sender, so opening does not fade, and on the recharge tab it
        // plays no effect.
        Switch(false);
        BaseDimmer.dimmerShow += OnDimmerShow;
    }


    private void Switch(bool sender)
    {
        if (this.tab == Tab.Recharge)
        {
            onRecharge(sender ? recharge.gameObject : null);
        }
        else if (tab == Tab.ExchangeHonor)
        {
            onExchangeHonor(sender ? exchangeGold.gameObject : null);
        }
    }

    public void OnDimmerShow(bool isShow)
    {
        if (this.effect != null)
        {
            // The isShow argument is not read. The effect is paused whenever any dimmer is up or a
            // form is open, and this handler never resumes it.
            if (UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed || !FormMgr.IsEmpty)
            {
                this.effect.Pause(true);
            }
        }
    }
}
