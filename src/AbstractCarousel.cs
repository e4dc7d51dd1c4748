/*
 * Detects a swipe between press and release of a touch on an NGUI widget and hands the signed
 * distance along the chosen axis to the subclass's OnSwipe.
 */
using UnityEngine;

public abstract class AbstractCarousel : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}
	
	public Arrangement arrangement = Arrangement.Horizontal;
	private Vector3 mFirstTouch;
	private bool mPressed;
	
	protected bool hasDrag = false;
	
	public void Press(bool pressed)
	{
		mPressed = pressed;
		if(pressed)
		{
			mFirstTouch = UICamera.lastHit.point;
		}
		else
		{
			var point = UICamera.lastHit.point;
			var disX = point.x - mFirstTouch.x;
			var disY = point.y - mFirstTouch.y;
			
			var dis = (arrangement == Arrangement.Horizontal)?disX:disY;
			
			// Only moves longer than 0.003 world units count as swipes, so a tap passes nothing to
			// OnSwipe and leaves hasDrag as set by Drag.
			if (Mathf.Abs(dis) > .003f)
			{
				OnSwipe(dis);
				hasDrag = false;
			}
		}
	}
	
	public void Drag()
	{
		if (mPressed && NGUITools.GetActive(gameObject))
		{
			hasDrag = true;
		}
	}
	
	protected abstract void OnSwipe(float swipeVelocity);
}
