/*
 * Score board holding six team sliders, with no logic of its own.
 */
using UnityEngine;

public class CaptureScoreBoard : AbstractScoreBoard
{
	public UISlider teamA;

	public UISlider teamB;

	public UISlider teamC;

	public UISlider teamD;

	public UISlider teamE;

	public UISlider teamF;
}
