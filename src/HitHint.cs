/*
 * Fills four hit sliders to the grade set by SetHit, stepping up one tenth per frame when enabled
 * and clearing them when disabled.
 */
using System.Collections;
using UnityEngine;

public class HitHint : MonoBehaviour
{
	public UISlider hit0;
	public UISlider hit1;
	public UISlider hit2;
	public UISlider hit3;

	private int grade;
	private int hitIndex;

	public void SetHit(int hitVal)
	{
		// A hit value of 35 gives grade 3. Anything below 20 gives 1, and 100 or more gives 10.
		grade = Mathf.Clamp(hitVal / 10, 1, 10);
	}

	public void OnEnable()
	{
		if (grade == 0)
		{
			Grade(0);
		}
		else
		{
			StartCoroutine(Grading(grade));
		}
	}

	public void OnDisable()
	{
		Grade(0);
	}

	private void Grade(int grade)
	{
		float value = grade * 0.1f;
		hit0.sliderValue = value;
		hit1.sliderValue = value;
		hit2.sliderValue = value;
		hit3.sliderValue = value;
	}

	private IEnumerator Grading(int grade)
	{
		// Each run takes a new index, so a later run makes an older loop stop without writing.
		int index = ++hitIndex;
		for (int step = 1; index == hitIndex && step < grade; step++)
		{
			Grade(step);
			yield return 0;
		}
		if (index == hitIndex)
		{
			Grade(grade);
		}
	}
}
