/*
 * Each enable plays one clip from clips, picked at random, at a random speed between minSpeed and
 * maxSpeed.
 */
using UnityEngine;

public class AnimRandomizer : MonoBehaviour
{
	public AnimationClip[]	clips;
	public float			minSpeed;
	public float			maxSpeed;
	
	public void OnEnable()
	{
		// Integer Random.Range excludes clips.Length, so n is always a valid index, provided clips
		// is non-empty.
		int n = (int)Mathf.Round((float)Random.Range(0, clips.Length));
		AnimationClip clip = clips[n];
		animation.Play(clip.name);
		animation[clip.name].speed = Random.Range(minSpeed,maxSpeed);
	}
}
