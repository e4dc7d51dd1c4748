/*
 * Fades every child UIPanel of a window from nearly transparent to opaque over duration seconds,
 * then tells the Window component it has finished. Play freezes panel refreshing and enables the
 * component. Update skips its first frame to restart the clock and then ramps alpha linearly. On
 * the frame after alpha reaches 1, it disables itself.
 */
using UnityEngine;


/// <summary>
/// 纯粹的动画执行器组件
/// </summary>
public class WindowAnimator : MonoBehaviour
{

	#region CONFIG PARAMETERS

	[HideInInspector]
	public float duration;

	private float mStartTime;
	private bool isFinished;
	private Transform mActiveTransform;
	private readonly Vector3 startSize = Vector3.one * 0.9f;

	#endregion

	private UIPanel[] uipanel;



	/// <summary>
	/// 播放动画
	/// </summary>
	public void Play()
	{
		enabled = true;

		transform.localScale = Vector3.one;

		if (null == uipanel)
			uipanel = GetComponentsInChildren<UIPanel>();

		for (int i = uipanel.Length - 1; i >= 0; --i)
		{
			uipanel[i].Refresh();
			uipanel[i].disableRefreshing = true;
			uipanel[i].alpha = 0.01f;
		}

		mStartTime = Time.time;
		mActiveTransform = transform;
		isFinished = false;

		started = true;
	}

	private bool started = false;

	public void Update()
	{
		if (started)
		{
			started = false;
			mStartTime = Time.time;
			return;
		}

		if (isFinished)
		{
			enabled = false;
			var win = GetComponent<Window>();
			win.OnAnimationFinished();
		}
		else
		{
			float elapsed = Time.time - mStartTime;
			// Alpha equals elapsed time over duration; for example, 0.15 seconds into a 0.3 second
			// fade gives 0.5.
			float f = elapsed / duration;
			bool finished = f >= 1f;
			if (finished) f = 1f;

			float val = f;
			if (finished)
			{
				isFinished = true;

				for (int i = 0; i < uipanel.Length; i++)
				{
					uipanel[i].alpha = 1;
					uipanel[i].disableRefreshing = false;
				}
			}
			else
			{
				for (int i = 0; i < uipanel.Length; i++)
				{
					uipanel[i].alpha = val;
				}
			}
		}
	}

}
