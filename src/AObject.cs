/*
 * Abstract base that stores the id given to Synch and offers empty virtual hooks for attack, awake
 * and effects.
 */
using UnityEngine;
using com.syvanex.gclient;

public abstract class AObject : MonoBehaviour {
	
	public int id;
	
	public virtual void Attack (object data = null) {
	}
	
	protected virtual void Synch (int id) {
		this.id = id;
	}
	
	protected virtual void Awake() {
	}

	protected virtual void PlayEffects(){
	}

	protected virtual void StopEffects(){
	}
}
