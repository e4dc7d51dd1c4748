/*
 * On each enable, polls every 0.2 seconds until the particle system and its children have no live
 * particles, then despawns the object through Spawner.Destroy.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class AutoDestructShurik : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine(CheckIfAlive());
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.2f); //CPU-friendly
			if(!particleSystem.IsAlive(true))
			{
				Spawner.Destroy(gameObject.gameObject);
				break;
			}
		}
	}
}
