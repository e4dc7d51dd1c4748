/*
 * Button that refreshes fame. A refresh is free while refreshTimes is above zero and otherwise
 * costs price 7 in gems. While no free refreshes remain, a coroutine shows the countdown to the
 * next full hour every second. OnRefreshFameTimesChanged stores the new count, updates the label
 * and restarts the countdown when the count reaches zero.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class FameButton : MonoBehaviour {
	
	private BoxCollider boxCollider;
	private UISprite background;
	public Color disabledColor = Color.gray;
	
	private int refreshTimes = 0;
	
	private Price fameCost;
	
	public UILabel label;
	public UILabel fameFreeTime;
	
	
	public void Awake() {
		
		UIEventListener.Get(gameObject).onClick += onRefresh;
		
		boxCollider = GetComponent<BoxCollider>();

		background = GetComponentInChildren<UISprite>();
		
		fameCost = GameData.instance.getPrice(7);

	}
	
	public void OnEnable() {
		
		StartCoroutine(UpdateRefreshTime());
		
	}
	
	public void OnDisable() {
		
		
	}
	
	public IEnumerator UpdateRefreshTime() {
		
		int freeTime;
		
		while(refreshTimes == 0) {
			
			// Seconds to the next full hour; at 10:45:30 this is 3600 - 2700 - 30 = 870.
			freeTime = 3600 - DateTime.Now.Minute * 60 - DateTime.Now.Second;
			
			fameFreeTime.text = CalendarUtil.timeToString(freeTime);
			
			yield return new WaitForSeconds(1f);
			
		}
		
		// Reached once refreshTimes becomes nonzero, which ends the loop.
		fameFreeTime.text = CalendarUtil.timeToString(0f);
		
	}
	
	public void onRefresh(GameObject sender) {
		
		if(refreshTimes > 0) {
			
			ResearchManager.RefreshFame();
			
			label.text = TextPool.Get(87, fameCost.gem);

		}
		else if(UserManager.CanBuy(fameCost, 1u)) {
			
			ResearchManager.RefreshFame();
			
		}
		
	}
	
	/// <summary>
	/// Disabling the collider blocks clicks, and the tint shows the disabled state.
	/// </summary>
	public void SetState(bool actived) {
		
		boxCollider.enabled = actived;
		
		background.color = !actived ? disabledColor : Color.white;
		
	}
	
	private void OnRefreshFameTimesChanged(int times) {
		
		refreshTimes = times;
		
		label.text = times <= 0 ? TextPool.Get(87, fameCost.gem) : TextPool.Get(88);
		
		// The previous countdown coroutine exited when the count became nonzero, so a new one is
		// started here.
		if(refreshTimes == 0) {
			
			StartCoroutine(UpdateRefreshTime());
			
		}
		
	}
}
