/*
 * Returns a rotation sensitivity from axis speed, using the high speed and ratio only while slide
 * reaches the threshold within the high-time window.
 */
using UnityEngine;

public class Assistor
{
	public static float CalcSensitivity(float slide, float axisspeed, float startTime)
	{
		if (slide < GlobalConfigs.RotateThreshold || Time.time > startTime + GlobalConfigs.RotateHighTime)
			return GlobalConfigs.RotateLowSpeed + axisspeed * GlobalConfigs.RotateLowRatio;
		return GlobalConfigs.RotateHighSpeed + axisspeed * GlobalConfigs.RotateHighRatio;
	}
}
