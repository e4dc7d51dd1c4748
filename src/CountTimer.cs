using System.Collections;
using UnityEngine;

/// <summary>
/// Counts whole seconds down to zero on the UILabel beside it.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class CountTimer : MonoBehaviour
{
	private UILabel label;

	public void Awake()
	{
		label = GetComponent<UILabel>();
	}

	/// <summary>
	/// Starts over from the seconds given; a count already running is dropped. It may be called
	/// before this object woke, by its window opening.
	/// </summary>
	public void Setup(int seconds)
	{
		StopAllCoroutines();
		if (label == null)
			label = GetComponent<UILabel>();
		label.text = Mathf.Max(seconds, 0).ToString();
		if (seconds > 0 && gameObject.activeInHierarchy)
		{
			StartCoroutine(Count(seconds));
		}
	}

	private IEnumerator Count(int seconds)
	{
		while (seconds > 0)
		{
			yield return new WaitForSeconds(1f);
			seconds--;
			label.text = seconds.ToString();
		}
	}
}
