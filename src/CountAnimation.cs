/*
 * Rolls a UILabel's integer from the shown value toward a target in short steps with a tick sound.
 * A static registry of enabled instances lets the global Playing switch restart stalled rolls when
 * it turns back on.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
	
[RequireComponent(typeof(UILabel))]
public class CountAnimation : MonoBehaviour
{
	private UILabel mLabel;
	private bool rolling = false;
	private int mStartValue = 0;
	private int mValueToChange = 0;
	
	public AudioClip audioClip;
	
	/// <summary>
	/// Instances join in Awake and OnEnable and leave in OnDisable, so only enabled ones are
	/// restarted.
	/// </summary>
	private static readonly BetterList<CountAnimation> animations = new BetterList<CountAnimation>();
	private static bool playing = true;
	public static bool Playing{
		set{
			if (playing != value) {
				playing = value;
				if (playing) {
					for (int i = 0; i < animations.size; ++i) {
						CountAnimation a = animations [i];
						if (a != null && !a.rolling && a.enabled && NGUITools.GetActive(a.gameObject)) {
							a.rolling = true;
							a.StartCoroutine(a.doRolling());
						}
					}
				}
			}
		}
	}
	
	public int startValue
	{
		set
		{
			// Setting both values makes the label jump to the value with no roll.
			mStartValue = value;
			mValueToChange = value;
			if (mLabel != null) {
				mLabel.text = value.ToString ();
			}
		}
	}
	
	public int valueToChange
	{
		set
		{
			if(mValueToChange == value){
				return;
			}
			mValueToChange = value;
			if (playing && !rolling && enabled && NGUITools.GetActive(gameObject)) {
				rolling = true;
				StartCoroutine(doRolling());
			}
		}
	}
	
	public int ValueChanged
	{
		set
		{
			// Adds a delta to the pending target, not to the shown text.
			valueToChange = value + mValueToChange;
		}
	}
	
	public void Awake(){
		mLabel = GetComponent<UILabel> ();
		if (mLabel != null) {
			mLabel = GetComponentInChildren<UILabel>();
		}
		if (mLabel == null) {
			mLabel = gameObject.AddComponent<UILabel>();
		}
		mLabel.text = mStartValue.ToString ();
		
		if (!animations.Contains (this)) {
			animations.Add (this);
		}
	}
	
	protected void OnEnable()
	{
		if (!animations.Contains (this)) {
			animations.Add (this);
		}
	}

	/// <summary>
	/// Stopping the coroutine mid-roll would leave a partial number, so the label snaps to the
	/// target.
	/// </summary>
	protected void OnDisable()
	{
		if (animations.Contains (this)) {
			animations.Remove (this);
		}
		if (rolling) {
			StopAllCoroutines();
			rolling = false;
			if (mLabel != null) {
				mLabel.text = mValueToChange.ToString ();
			}
		}
	}

	private IEnumerator doRolling()
	{
		rolling = true;
		int value = int.Parse (mLabel.text);
		for(float time = 0; time < 2.0f; time += 0.1f)
		{
			var readValue = (value*10 + mValueToChange*90)/100;
			if(readValue == mValueToChange || readValue == value)
			{
				break;
			}
			value = readValue;
			mLabel.text = value.ToString ();
			NGUITools.PlaySound(audioClip, 0.15f, 1.0f);
			
			yield return new WaitForSeconds(0.1f);
		}
		mLabel.text = mValueToChange.ToString();
		rolling = false;
	}

	/// <summary>
	/// While a roll runs, only the target changes and the running coroutine heads to it.
	/// </summary>
	public void SetText(int v, bool sound = true)
	{
		mValueToChange = v;
		if (playing && !rolling && mLabel != null) {
			mLabel.text = mValueToChange.ToString ();
			if(sound)
				NGUITools.PlaySound(audioClip, 0.1f, 1.0f);
		}
	}
}
