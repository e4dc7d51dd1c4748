/*
 * Marker that copies the LOD camera's rotation each physics step and enlarges its particle with
 * distance.
 */
using UnityEngine;

public class ABaseMark : MonoBehaviour {
	protected Transform cachedTrans;
	protected float time;
	protected ParticleSystem particle;
	protected float startsize = .5f;
	public virtual void Awake(){
		cachedTrans = transform;
	}
	public void FixedUpdate(){
		if(Lod.LodCamera != null){
			cachedTrans.rotation = Lod.cacheCameraTrans.rotation;
			float distance = Vector3.Distance(cachedTrans.position,Lod.cacheCameraTrans.position);
			distance = Mathf.Clamp(distance,.1f,30);
			// Distance is clamped to 0.1–30, so the factor runs from about 1.004 to 1.48; at 20
			// units it is 1.4.
			float factor = 1+0.8f*distance/(distance+20);
			particle.startSize = startsize * factor;
			
		}
	}
}
