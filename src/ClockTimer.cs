/*
 * Shows a clock when a CountDown_Explosion event has a positive duration and hides it otherwise,
 * advancing the slider once per second.
 */
using System.Collections;
using UnityEngine;

public class ClockTimer : MonoBehaviour
{
	private UISlider mSlider;
	public GameObject clockPointer;

	public void Awake()
	{
		mSlider = NGUITools.GetInChild<UISlider>(gameObject);
		NGUITools.SetActive(gameObject, false);
		EventManager.AddListener(BattleEvent.CountDown_Explosion, onCountDown);
	}

	private void onCountDown(GameEvent evt)
	{
		client.CountDown data = (client.CountDown)evt.data;
		NGUITools.SetActive(gameObject, data.duration > 0);
		if (data.duration > 0)
		{
			StartCoroutine(RunClock(data.duration));
		}
	}

	private IEnumerator RunClock(int time)
	{
		int tick = 0;
		for (int total = 0; total < time; total++)
		{
			// The slider restarts every minute: at totals 0 and 60 tick resets, so values run from
			// 1/60 up to 1, then start again.
			if (total % 60 == 0) // min tick
			{
				tick = 0;
			}
			tick++;
			mSlider.sliderValue = tick / 60f; // sec tick
			yield return new WaitForSeconds(1f);
		}
	}

	public void Destroy()
	{
		EventManager.RemoveListener(BattleEvent.CountDown_Explosion, onCountDown);
	}
}
