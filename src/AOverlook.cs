/*
 * Spins the object about Y at speed degrees per second while holding a fixed X tilt.
 */
using UnityEngine;

public class AOverlook : MonoBehaviour {
	public float angleX = 0;
	public float angleY = 0;
	public float speed = 10;
	private Transform cachedTrans;
	
	void Start () {
		cachedTrans = transform;
		cachedTrans.localRotation = Quaternion.Euler(angleX,angleY,0);
	}
	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
		angleY += speed*Time.deltaTime;
		cachedTrans.localRotation = Quaternion.Euler(angleX,angleY,0);
	}
}
