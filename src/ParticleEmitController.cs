/*
 * Emit fires one burst from every child ParticleEmitter, then after destroyDelay clears the
 * particles and despawns the object through Spawner.Destroy. started blocks repeated bursts until
 * the run ends or the object is disabled.
 */
using UnityEngine;
using System.Collections;

public class ParticleEmitController : MonoBehaviour
{
	public float destroyDelay;
	
	ParticleEmitter[] emitter;
	bool started;

	void Awake()
	{
		emitter = GetComponentsInChildren<ParticleEmitter>();
	}
	
	void OnDisable()
	{
		// Disabling mid-run clears the particles at once and allows a new Emit later.
		if (started) {
			started = false;
			for (int i = 0; i < emitter.Length; i++) {
				emitter[i].ClearParticles();
			}
		}
	}
	
	[ContextMenu("Emit")]
	public void Emit()
	{
		if (started) {
			return;
		}
		
		started = true;
		
		for (int i = 0; i < emitter.Length; i++) {
			// The cast truncates, so a minEmission of 4.7 emits 4 particles.
			emitter[i].Emit((int)emitter[i].minEmission);
		}
		
		StartCoroutine(DelayDestroy());
	}
	
	IEnumerator DelayDestroy()
	{
		yield return new WaitForSeconds(destroyDelay);
		started = false;
		for (int i = 0; i < emitter.Length; i++) {
			emitter[i].ClearParticles();
		}
		Spawner.Destroy(gameObject);
	}
}
