/*
 * Tracks whether a touch began inside the pose rectangle and reports press and release to
 * GameUIFacade.onPoseChange; Init must run first to read the rectangle.
 */
using UnityEngine;

public class LeftVirtualTouch
{
	private static Rect RectPose;
	
	private static bool pressPose;
	
	public static void Init()
	{
		pressPose = false;
		
		RectPose = LLayout.PoseRect;
	}
	
	public static void Reset()
	{
		pressPose = false;
	}
	
	public static void Press(bool press, Vector2 pos)
	{
		if (press)
		{
			Reset();
			
			if (RectPose.Contains(pos))
			{
				pressPose = true;
				
				GameUIFacade.onPoseChange(true);
			}
		}
		else
		{
			// Release is reported wherever the touch ends, but only if the press began inside the
			// rectangle.
			if (pressPose)
			{
				pressPose = false;
				
				GameUIFacade.onPoseChange(false);
			}
			else
			{
				Reset();
			}
		}
	}
}
