/*
 * Runs a trail-rendered marker around a rectangle outlining the parent button's collider, enlarged
 * by margin, corner to corner in clockwise order. The run starts on enable when autoPlay is set,
 * from PerformLatency otherwise, or after the parent's UIButtonScale reports its scale finished.
 * Zeroing the trail time before each start clears the old trail, and Begin restores it from
 * mTrailTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIButtonComet : WaitForAnimator
{
	public bool autoPlay;
	public float interval;
	public float duration;
	private Vector3[] vertices = new Vector3[4];
	private int mIndex;
	private Vector3 mBounds;
	public float margin;
	
	private TrailRenderer trailRenderer;
	
	private bool isRunning;
	
	private float mTrailTime;
	
	public void Awake()
	{
		var button = transform.parent;
		
		mBounds = button.GetComponent<BoxCollider>().size;
		
		// Corners run top-left, top-right, bottom-right, bottom-left, which is the travel order.
		vertices[0] = new Vector3(-mBounds.x/2-margin, mBounds.y/2+margin, 0);
		vertices[1] = new Vector3(+mBounds.x/2+margin, mBounds.y/2+margin, 0);
		vertices[2] = new Vector3(+mBounds.x/2+margin, -mBounds.y/2-margin, 0);
		vertices[3] = new Vector3(-mBounds.x/2-margin, -mBounds.y/2-margin, 0);
		
		transform.localPosition = vertices[0];
		
		trailRenderer = gameObject.GetComponent<TrailRenderer>();
		
		/* play trail when button scaling */
		var buttonScale = button.GetComponent<UIButtonScale>();
		if(buttonScale != null)
			buttonScale.onScale += onButtonScale;
		
		// Saved once here because later code sets trail time to 0 to hide the trail.
		mTrailTime = trailRenderer.time;
	}
	
	void onButtonScale(bool finished)
	{
		trailRenderer.time = 0;
		// A scale still running stops the loop with the trail hidden; it restarts only when
		// scaling ends.
		if(!finished)
		{
			StopAllCoroutines();
			return;
		}
		
		StartCoroutine(Begin(mTrailTime));
	}
	
	public override void PerformLatency()
	{
		if(autoPlay)
			return;
		trailRenderer.time = 0;
		StartCoroutine(Begin(mTrailTime));
	}
	
	public void OnEnable()
	{
		if(!autoPlay)
			return;
		if(isRunning)
			return;
		trailRenderer.time = 0;
		StartCoroutine(Begin(mTrailTime));
	}
	
	IEnumerator Begin(float trailTime)
	{
		isRunning = true;
		
		// The trail stays hidden for half a second before it reappears.
		yield return new WaitForSeconds(0.5f);
		
		trailRenderer.time = trailTime;
		trailRenderer.enabled = true;
		
		while(enabled)
		{
			if(mIndex >= 4) mIndex = 0;
			
			var next = mIndex+1;
			if(next >= 4) next = 0;
			
			var direction = vertices[next]-vertices[mIndex];
			// Edge time is length over 80: a 100-wide collider with margin 10 gives a 120 top
			// edge, so 1.5 seconds, plus a 0.1 second pause.
			var time = direction.magnitude/80;
			
			TweenPosition.Begin(gameObject, time, vertices[next]).method = UITweener.Method.EaseIn;
			
			yield return new WaitForSeconds(time + 0.1f);
			
			mIndex++;
		}
	}
	
	public void OnDestroy()
	{
		vertices = null;
		/* unregister event */
		var buttonScale = transform.parent.GetComponent<UIButtonScale>();
		if(buttonScale != null)
			buttonScale.onScale -= onButtonScale;
	}
	
	public void OnDisable()
	{
		isRunning = false;
		trailRenderer.time = 0;
	}
}
