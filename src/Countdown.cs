using UnityEngine;

/// <summary>
/// A timer shown on the UILabel beside it as minutes and seconds. time is where the next job
/// starts from; a running job counts leftTime down to zero.
/// </summary>
public class Countdown : MonoBehaviour
{
	public float time;

	public float leftTime { get; private set; }

	public bool Running { get; private set; }

	private UILabel label;
	private int shown = -1;

	public void Awake()
	{
		label = GetComponent<UILabel>();
	}

	/// <summary>
	/// Sets both the start and the time left, and shows it; a running job goes on from there.
	/// </summary>
	public void Reset(float t)
	{
		time = t;
		leftTime = t;
		Show();
	}

	public void StartJob()
	{
		leftTime = Mathf.Max(0f, time);
		Running = leftTime > 0f;
		Show();
	}

	/// <summary>
	/// Stops counting; leftTime keeps what was left.
	/// </summary>
	public void StopJob()
	{
		Running = false;
	}

	public void Update()
	{
		if (Running)
		{
			leftTime = Mathf.Max(0f, leftTime - Time.deltaTime);
			Running = leftTime > 0f;
			Show();
		}
	}

	private void Show()
	{
		// Whole seconds left, rounded up, so 0:00 shows only at the very end.
		int seconds = Mathf.CeilToInt(leftTime);
		if (label != null && seconds != shown)
		{
			shown = seconds;
			label.text = string.Format("{0}:{1:D2}", seconds / 60, seconds % 60);
		}
	}
}
