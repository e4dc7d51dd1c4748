using System;
using UnityEngine;

/// <summary>
/// A skill button with its cooldown on the UISlider beside it. Setup(prev, time) restarts the
/// cooldown of time seconds with prev of them already gone; the bar fills as it runs. A press
/// reports to TriggerFinished whether the skill is ready.
/// </summary>
public class SkillSlider : MonoBehaviour
{
	public Action<bool> TriggerFinished;

	private UISlider slider;
	private float startTime;
	private float duration;

	private bool Ready
	{
		get { return Time.time - startTime >= duration; }
	}

	public void Awake()
	{
		slider = GetComponent<UISlider>();
		UIEventListener.Get(gameObject).onClick += OnClick;
	}

	public void Setup(float prev, float time)
	{
		duration = time;
		startTime = Time.time - prev;
		Show();
	}

	public void Update()
	{
		Show();
	}

	private void Show()
	{
		if (slider != null)
		{
			slider.sliderValue = duration > 0f ? Mathf.Clamp01((Time.time - startTime) / duration) : 1f;
		}
	}

	private void OnClick(GameObject go)
	{
		if (TriggerFinished != null)
		{
			TriggerFinished(Ready);
		}
	}
}
