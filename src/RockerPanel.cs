/*
 * Draws an on-screen joystick: a knob held within a radius of 64 and a trail that points along the
 * drag once it is far enough out. Show resets the knob and redoes the layout before activating the
 * panel, and Start hides it at first.
 */
using UnityEngine;

public class RockerPanel : MonoBehaviour
{
	public UISprite dock;
	
	public UISprite drag;
	
	public GameObject trail;
	
	private Transform trailCachedTrans;
	
	private Transform panel;
	
	private Vector3 dragPos = Vector3.zero;
	
	private Vector3 dragAngle = Vector3.zero;
	
	public static RockerPanel Instance
	{
		get;
		private set;
	}
	
	public void Awake()
	{		
		Instance = this;
		
		panel = transform.FindChild("Rocker");
		
		trailCachedTrans = trail.transform;
	}
	
	public void OnDestroy()
	{
		Instance = null;
	}
	
	public void Start()
	{
		Hide ();
	}
	
	public void Show()
	{
		Drop();

		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	} 
	
	public void Drag(float x, float y)
	{
		float dist = Mathf.Sqrt(x * x + y * y);
		float radius = 64f;
		
		// Scales the vector back onto the circle, e.g. (96, 0) becomes (64, 0).
		if (dist > radius)
		{
			x *= radius / dist;
			y *= radius / dist;
		}
		
		dragPos.x = x;
		dragPos.y = y;
		
		drag.transform.localPosition = dragPos;
		
		// dist is the length before clamping, so any drag past 48 shows the trail.
		if (dist >= 48f)
		{
			trail.SetActive(true);
			
			// 57.29578 turns radians into degrees; a drag straight up gives 0 and straight right
			// gives -90.
			dragAngle.z = Mathf.Atan2(y, x) * 57.29578f - 90f;
			
			trailCachedTrans.localEulerAngles = dragAngle;
		}
		else
		{
			trail.SetActive(false);
		}
	}
	
	public void Drop()
	{
		NGUITools.SetActive(drag.gameObject, true);
		NGUITools.SetActive(trail, false);
		
		// Puts the rocker back at its layout position before the knob is centred.
		LLayout.Layout(panel, LTitle.Rocker);
		
		drag.cachedTransform.localPosition = dragPos = Vector3.zero;
		trailCachedTrans.localEulerAngles = dragAngle = Vector3.zero;
	}
}
