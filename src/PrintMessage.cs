/*
 * Scrolls a UITexture's UV rectangle in bursts, like a marquee, driven by one coroutine. A single
 * static instance is controlled through Play, which resets the UVs and stops the coroutine before
 * toggling the object; enabling the object starts scrolling again through OnEnable. Each burst
 * uses the next comma-separated speed from speedSettings. After the last speed the texture is
 * nudged in two steps and held for stopTime.
 */
using System.Collections;
using UnityEngine;


public class PrintMessage : MonoBehaviour
{

	public string speedSettings;
	public float interval;
	public float duration;
	public float stopTime;
	public RotationArrangement direction;

	private UITexture uvTexture;
	private string[] speeds;

	static PrintMessage instance;



	public enum RotationArrangement
	{
		Horizontal, Vertical
	}



	public void Awake()
	{
		instance = this;

		uvTexture = GetComponent<UITexture>();
		NGUITools.SetActive(gameObject, false);

		// The list is split once here. Entries that do not parse as floats are treated as speed 1
		// while scrolling.
		speeds = speedSettings.Split(new[] { ',' });
	}



	public void OnEnable()
	{
		StartCoroutine(UpdateUV());
	}



	private IEnumerator UpdateUV()
	{
		yield return new WaitForSeconds(2f);

		int index = 0, ii = speeds.Length;

		if (direction == RotationArrangement.Horizontal)
		{
			while (enabled)
			{
				// Once every speed has been used, index wraps to 0, and the two extra UV shifts
				// plus a stopTime pause mark the end of a cycle.
				if (index == ii)
				{
					index = 0;
					yield return new WaitForSeconds(0.1f);

					uvTexture.uvRect = new Rect(
						uvTexture.uvRect.x - 0.1f,
						uvTexture.uvRect.y,
						uvTexture.uvRect.width,
						uvTexture.uvRect.height);
					yield return new WaitForSeconds(0.1f);

					uvTexture.uvRect = new Rect(
						uvTexture.uvRect.x - 0.2f,
						uvTexture.uvRect.y,
						uvTexture.uvRect.width,
						uvTexture.uvRect.height);
					yield return new WaitForSeconds(stopTime);
				}

				float lastTime = Time.time;

				// Moves the UV by speed times frame time for duration seconds; for example, speed
				// 0.5 over 2 seconds lowers x by about 1.0.
				while (Time.time - lastTime < duration)
				{
					yield return 0;

					float speedValue;
					if (!float.TryParse(speeds[index], out speedValue))
						speedValue = 1f;

					uvTexture.uvRect = new Rect(
						uvTexture.uvRect.x - speedValue * Time.deltaTime,
						uvTexture.uvRect.y,
						uvTexture.uvRect.width,
						uvTexture.uvRect.height);
				}

				++index;
				yield return new WaitForSeconds(interval);
			}
		}
		else
		{
			while (enabled)
			{
				if (index == ii)
				{
					index = 0;
					yield return new WaitForSeconds(0.1f);

					uvTexture.uvRect = new Rect(
						uvTexture.uvRect.x,
						uvTexture.uvRect.y - 0.1f,
						uvTexture.uvRect.width,
						uvTexture.uvRect.height);
					yield return new WaitForSeconds(0.2f);

					uvTexture.uvRect = new Rect(
						uvTexture.uvRect.x,
						uvTexture.uvRect.y - 0.2f,
						uvTexture.uvRect.width,
						uvTexture.uvRect.height);
					yield return new WaitForSeconds(stopTime);
				}

				float lastTime = Time.time;

				while (Time.time - lastTime < duration)
				{
					yield return 0;

					float speedValue;
					if (!float.TryParse(speeds[index], out speedValue))
						speedValue = 1f;

					uvTexture.uvRect = new Rect(
						uvTexture.uvRect.x,
						uvTexture.uvRect.y - speedValue * Time.deltaTime,
						uvTexture.uvRect.width,
						uvTexture.uvRect.height);
				}

				++index;
				yield return new WaitForSeconds(interval);
			}
		}
	}



	public void OnDestroy()
	{
		instance = null;
		Reset();
	}



	public void Reset()
	{
		uvTexture.uvRect = new Rect(0f, 0f, 1f, 1f);
		StopAllCoroutines();
	}



	public static void Play(bool play)
	{
		if (null == instance) return;

		// Read before SetActive, because OnEnable fires only when the object goes from inactive to
		// active.
		bool wasRunning = instance.isActiveAndEnabled;
		instance.Reset();
		// Reset runs first so no earlier coroutine keeps scrolling; a new one starts only when play
		// is true, through OnEnable or directly if the object was already active.
		NGUITools.SetActive(instance.gameObject, play);
		if (play && wasRunning)
			instance.StartCoroutine(instance.UpdateUV());
	}

}
