/*
 * Ticks a clip while the attached Countdown runs, starting once its remaining time reaches
 * startTime and halving the gap in the last speedTime seconds. The started flag lets FixedUpdate
 * launch the coroutine only once until the loop ends or the component is disabled.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Countdown))]
public class TimeAudio : MonoBehaviour
{
	public AudioClip clip;
	public float startTime = 20;
	public float playGap = 1f;
	protected Countdown cd;
	protected bool started = false;
	protected float speedTime = 10f;

	protected virtual void Awake ()
	{
		cd = GetComponent<Countdown>();
	}

	protected virtual void OnDisable ()
	{
		started = false;
	}

	protected virtual bool IsDueTime {
		get {
			return !started && cd.Running && cd.leftTime <= startTime;
		}
	}

	protected virtual bool InTickTime {
		get {
			return cd.Running;
		}
	}

	protected virtual bool InSpeedTime {
		get {
			return cd.leftTime <= speedTime;
		}
	}

	protected void FixedUpdate ()
	{
		if (IsDueTime) {
			started = true;
			StartCoroutine(PlayAudio());
		}
	}

	protected IEnumerator PlayAudio ()
	{
		while (InTickTime) {
			AudioManager.PlayAudio(clip, Vector3.zero, 1f, false);
			yield return new WaitForSeconds(playGap * (InSpeedTime ? 0.5f : 1f));
		}
		// Clearing the flag lets a later countdown run start ticking again.
		started = false;
	}
}
