/*
 * Each enable gives the default animation clip a random playback speed between minSpeed and
 * maxSpeed.
 */
using UnityEngine;

public class AnimSpeedRandomizer : MonoBehaviour
{
	public float minSpeed;
	public float maxSpeed;
	
	public void OnEnable()
	{
		animation[animation.clip.name].speed = Random.Range(minSpeed,maxSpeed);
	}
}
