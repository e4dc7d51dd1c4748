using UnityEngine;

/// <summary>
/// A touch recorder that also follows a second finger while its first one is down: StartTrack
/// when the second finger lands, IdentifyGesture with its position each frame, OnFinished when
/// either finger lifts.
/// </summary>
public abstract class MultiTouchGesture : TouchRecorder
{
	protected Vector2 secondTouchStartPos;

	private int secondFingerId = int.MinValue;

	protected abstract void StartTrack();

	protected abstract void IdentifyGesture(Vector2 secondTouch);

	protected abstract void OnFinished();

	public void Update()
	{
		if (IsTouching)
		{
			foreach (Touch touch in Input.touches)
			{
				bool lifted = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
				if (touch.fingerId == fingerId || lifted)
				{
					continue;
				}
				if (secondFingerId == int.MinValue)
				{
					secondFingerId = touch.fingerId;
					secondTouchStartPos = touch.position;
					StartTrack();
					return;
				}
				if (touch.fingerId == secondFingerId)
				{
					IdentifyGesture(touch.position);
					return;
				}
			}
		}
		EndTrack();
	}

	private void EndTrack()
	{
		if (secondFingerId != int.MinValue)
		{
			secondFingerId = int.MinValue;
			OnFinished();
		}
	}
}
