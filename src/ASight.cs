/*
 * Controls the field of view of the main camera, and of Warrior.FriendMarkCamera when present, for
 * a zoom sight. Setting Sight either snaps the view or runs SightingTask. That task eases toward
 * the opening zoom when entering and toward 45 degrees when leaving, then snaps to the final view.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class ASight : MonoBehaviour 
{
	public float zoomTime;
	public float zoom = 1.0f;
	public float zoomDuration;
	public float fireSpeedDown;
	public float openingZoom;
	
	bool sight;
	protected int sightIndex;
	
	void Start()
	{
        if (zoom < 1.0f)
            zoom = 1.0f;
        if (openingZoom < 1.0f)
            openingZoom = 1.0f;
        if (openingZoom > zoom)
            openingZoom = zoom;
	}
	
	public void SynchData(int id)
	{
		Sight sight = GameData.instance.GetSight(id);
		if (sight != null)
		{
			zoom = sight.zoom;
			zoomTime = sight.zoomTime;
			openingZoom = sight.openingZoom;
			zoomDuration = sight.zoomDuration;
			fireSpeedDown = sight.fireSpeedDown;
		}
	}

	// 处于特殊镜头
	public bool Sight
	{
		get { return sight; }
		set 
		{ 
			if( sight == value )
				return;
			sight = value;
			if( zoomTime <= 0 || zoom <= 1.0f )
			{
				Camera.main.fieldOfView = DestFOV;
                if (Warrior.FriendMarkCamera != null)
                    Warrior.FriendMarkCamera.fieldOfView = DestFOV;
			}
			else
			{
				StartCoroutine( SightingTask() );
			}
		}
	}
	
	// 设置的镜头
	protected float ZoomFOV
	{
		get
		{
			// Zoom 1 gives 45 degrees; zoom 4 gives atan(0.25), about 14 degrees.
			return Mathf.Atan(1.0f/zoom) * Mathf.Rad2Deg;	
		}
	}
	
	// 目的视野
	protected float DestFOV
	{
		get { return sight ? ZoomFOV : 45; }
	}
	
	protected float OpeningZoomFOV
	{
		get
		{
			return Mathf.Atan(1.0f/openingZoom) * Mathf.Rad2Deg;	
		}
	}
	
	protected IEnumerator SightingTask()
	{
		float step = Mathf.Abs( (sight ? OpeningZoomFOV : ZoomFOV) - 45 );
		if( Mathf.Abs(step) < 0.001f )
		{
			Camera.main.fieldOfView = DestFOV;
            if (Warrior.FriendMarkCamera != null)
                Warrior.FriendMarkCamera.fieldOfView = DestFOV;
            yield break;
		}
		
		// Incrementing sightIndex stops any earlier task at its next check, so only the latest
		// toggle keeps writing the view.
		int oldindex = ++sightIndex;
		
		float fov = sight ? OpeningZoomFOV : 45;
		// Duration scales with the remaining gap. With zoomTime 0.3 and openingZoom 2 (about 26.6
		// degrees, step 18.4), a start at 45 gives 0.3 s, and a start halfway there gives 0.15 s.
		float unit = Mathf.Abs( Camera.main.fieldOfView - fov ) * zoomTime / step;
		float counter = unit;
	
		while( oldindex == sightIndex && counter >= 0 )
		{
			float newfov = Mathf.Lerp(Camera.main.fieldOfView, fov, 1.0f - counter/unit);
			Camera.main.fieldOfView = newfov;
            if (Warrior.FriendMarkCamera != null)
                Warrior.FriendMarkCamera.fieldOfView = newfov;
			yield return 0;
			
			counter -= Time.deltaTime;
		}
		
		if( oldindex == sightIndex )
        {
			// When entering, this jumps from the opening zoom view to the full zoom view.
			Camera.main.fieldOfView = DestFOV;
            if (Warrior.FriendMarkCamera != null)
                Warrior.FriendMarkCamera.fieldOfView = DestFOV;
        }
	}
}
