/*
 * After each enable, despawns the object through Spawner.Destroy once the clip on source has had
 * time to play, unless the object was disabled in the meantime.
 */
using UnityEngine;
using System.Collections;

public class DelayAudioDestroyer : MonoBehaviour
{
	private bool started;
	public AudioSource source;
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
	
	IEnumerator DelayDestroy()
	{
		yield return 0;
		// Each run stamps its own number, so only the latest run despawns, and a coroutine left
		// over from an earlier enable does nothing.
		int d = ++delayIndex;
		yield return new WaitForSeconds(source.clip.length);
		if (started) {
			if (d == delayIndex) {
				started = false;
				Spawner.Destroy(gameObject);
			}
		}
	}
}
