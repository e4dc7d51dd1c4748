/*
 * Daily login reward dialog: OnShowDialog wraps each configured reward with a status from the
 * login counters and starts the list rendering, and Locate scrolls the list to one day.
 */
using UnityEngine;
using com.syvanex.login;
using com.syvanex.data;
using System.Collections.Generic;

public class DailyPrizeDialog : Dialog {
	
	public DailyPrizeGetItemMgr prizesMgr;
	public GameObject close;
	
	override public void Awake()
	{
		UIEventListener.Get(close).onClick += OnClose;
	}
	
	void OnClose (GameObject go)
	{
		DialogMgr.Hide(this,false);
	}
	public override void OnEnable()
	{
		base.OnEnable();
	}
	
	public void OnShowDialog()
	{
		int accday  = UserManager.scDailyRewardInfo.accday;
		int rewardday = UserManager.LoginDays;
		List<LoginReward> daily = GameData.instance.DailyRewards;
		
		DailyPrizeGetData[] rewards = new DailyPrizeGetData[daily.Count];
		for (int i = 0; i < daily.Count; i++)
		{
			rewards[i] = new DailyPrizeGetData(daily[i], accday, rewardday);
		}
		
		// Rounds accday down to tens and adds ten, kept within 10..30: accday 0 gives 10, 15 gives
		// 20, and 40 gives 50, which is clamped to 30.
		int unit = Mathf.Clamp((1+accday/10)*10, 10, 30);
		prizesMgr.loadThreshold = unit;
		prizesMgr.SetDataSouce(rewards);
		
		StartCoroutine(prizesMgr.RenderTask());
		
	}
	
	
	public void Locate(int day)
	{
		if(prizesMgr!=null)
		{
			prizesMgr.ScrollDay(day, true);
		}
	}
}
 
public class DailyPrizeGetData
{
	public LoginReward reward;
	public int 	status;	// 0: present // 1: gotten // -1: pending
	public DailyPrizeGetData(LoginReward r, int accday, int rewardday)
	{
		status = -1;
		reward = r;
		// A reward day before rewardday gives 1, the same day gives 0, and a later day gives -1;
		// today counts as gotten when accday equals rewardday.
		status = Mathf.Clamp(rewardday - r.day, -1, 1);
		if(status==0&&accday==rewardday) status = 1;
	}
}
