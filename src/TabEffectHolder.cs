/*
 * Shows or hides a held effect and plays it at the position of a sending object.
 */
using UnityEngine;

public class TabEffectHolder : MonoBehaviour {

	public ParticleSystemController effect;

	public void Active(bool actived)
	{
		if (effect != null && effect.gameObject != null) {
			effect.gameObject.SetActive(actived);
		}
	}

	public void Play(GameObject sender)
	{
		if (!gameObject.activeInHierarchy) {
			// Activates this holder first when it or one of its parents is inactive.
			NGUITools.SetActive(gameObject, true);
		}

		if (sender != null) {
			effect.gameObject.SetActive(true);
			effect.Play(sender.transform.position);	
		}
		
	}
}
