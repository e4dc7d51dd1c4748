/*
 * After base setup, finds the child particle system and sets startsize to 0.5.
 */
using UnityEngine;

public class ANameCard : ABaseMark {

	public override void Awake () {
		base.Awake();
		particle = cachedTrans.FindChild("Particle System").GetComponent<ParticleSystem>();
		startsize = 0.5F;
	}
}
