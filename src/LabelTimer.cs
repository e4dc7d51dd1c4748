/*
 * Counts down from time to 1 on the label, showing one number per second with a bounce-in scale
 * tween, then hides the object; each enable restarts the count.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(UILabel))]
public class LabelTimer : MonoBehaviour
{
	public int time;
	
	private UILabel label;
	
	private Vector3 localScale;
	
	public void Awake()
	{
		label = GetComponent<UILabel>();
		
		localScale = transform.localScale;
	}
	
	public void OnEnable()
	{
		StopAllCoroutines();
		
		StartCoroutine(Countdown());
	}
	
	public void OnDisable()
	{
		StopAllCoroutines();
	}
	
	private IEnumerator Countdown()
	{
		int time = this.time;
		
		while (time >= 1)
		{
			label.text = time.ToString();
			
			TweenScale ease = TweenScale.Begin(gameObject, 0.5f, localScale * 0.1f, localScale);
			
			ease.method = UITweener.Method.BounceIn;
			
			yield return new WaitForSeconds(1f);
			
			time--;
		}
		
		// When time starts at 0 or below, the loop is skipped and the object hides at once showing
		// "1".
		label.text = "1";
		
		NGUITools.SetActive(gameObject, false);
	}
}
