/*
 * Each frame, takes this UI object's screen position and places followTarget at the same viewport
 * spot in the game camera's world.
 */
using UnityEngine;

public class ThreeDFollow : MonoBehaviour
{
	public Transform followTarget;
	
	public Camera gameCamera;
	public Camera uiCamera;
	
	public void Start()
	{
		if(followTarget == null)
			return;
		
		if(gameCamera == null)
			gameCamera = Camera.main;
		if(uiCamera == null)
			uiCamera = NGUITools.FindInParents<Camera>(gameObject);
	}
	
	public void Update()
	{
		if(followTarget == null)
			return;
		
		if (gameCamera == null) {
			gameCamera = Camera.main;
			if(gameCamera == false)
				return;
		}
		
		if(uiCamera == null)
			uiCamera = NGUITools.FindInParents<Camera>(gameObject);
		
		var vPort = uiCamera.WorldToViewportPoint(gameObject.transform.position);
		
		// A fixed z of 2 puts the target two units in front of the game camera, whatever its depth
		// in UI space.
		vPort.z = 2.0f;
		var pos = gameCamera.ViewportToWorldPoint(vPort);
		followTarget.position = pos;
	}
}
