/*
 * Despawns the object through Spawner.Destroy delay seconds after it is enabled, or after SetDelay
 * is called, unless it is disabled first.
 */
using UnityEngine;
using System.Collections;

public class DelayDestroyer : MonoBehaviour
{
	public float delay;
	
	private bool started;
	private int delayIndex;
	
	void OnEnable()
	{
		if (started) {
			return;
		}
		
		started = true;
		StartCoroutine(DelayDestroy());
	}
	
	void OnDisable()
	{
		started = false;
	}
	
	/// <summary>
	/// A pending run is not cancelled directly, but bumping delayIndex makes it skip the despawn,
	/// so the most recent delay wins.
	/// </summary>
	public void SetDelay(float v)
	{
		delay = v;
		started = true;
		StartCoroutine(DelayDestroy());
	}
	
	IEnumerator DelayDestroy()
	{
		int d = ++delayIndex;
		yield return new WaitForSeconds(delay);
		if (started) {
			if (d == delayIndex) {
				started = false;
				Spawner.Destroy(gameObject);
			}
		}
	}
}
