/*
 * Fills a slider over a set duration, then shrinks its own object and deactivates it. Show stores
 * the duration, and OnEnable starts the fill using whatever duration is stored at that moment.
 */
using UnityEngine;
using System.Collections;

public class InvincibleProgress : MonoBehaviour
{
	public UISlider slider;
	
	private float duration;
	
	private int advanceIndex = 0;
	
	public void Show(float time)
	{
		duration = time;
		
		slider.sliderValue = 0f;
	}
	
	protected void OnEnable()
	{
		TweenScale.Begin(gameObject, 0f, Vector3.one);
		
		StartCoroutine(Advancing());
	}
	
	private IEnumerator Advancing()
	{
		int advanceIndex = ++this.advanceIndex;
		
		float elapsed = 0;
		
		// The bar is full 0.3 s early, e.g. time 2 fills at 1.7 s; a time of 0.3 or less jumps
		// straight to full.
		float fill = duration - 0.3f;
		
		while (advanceIndex == this.advanceIndex)
		{
			float round = fill > 0f ? elapsed / fill : 1f;
			
			if (round >= 1f)
			{
				slider.sliderValue = 1f;
				
				break;
			}
			
			slider.sliderValue = round;
			
			yield return 0;
			
			elapsed += Time.deltaTime;
		}
		
		if (advanceIndex == this.advanceIndex)
		{
			yield return new WaitForSeconds(0.15f);
			
			TweenScale.Begin(gameObject, 0.15f, Vector3.zero);
			
			yield return new WaitForSeconds(0.15f);
			
			gameObject.SetActive(false);
		}
	}
}
