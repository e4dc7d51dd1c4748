/*
 * Animates copies of one sprite flying from origin to destination, then calls Complete. Startup
 * shows and places the sprites, plays a sound and starts Render, which starts one tween coroutine
 * per sprite, spaced Gap seconds apart, and picks the path shape from prog. Each tween moves its
 * sprite for Time seconds and then hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PromoteGurgle : MonoBehaviour
{
	public const float Time = 0.3f;

	public const float Gap = 0.08f;
	
	public const float Duraion = 0.86f;

	public UISprite[] sprites;

	public Transform origin;

	public Transform destination;

	/// <summary>
	/// Render runs this once and then sets it to null. OnDisable also clears it, so it must be set
	/// again after the object is re-enabled.
	/// </summary>
	public System.Action Complete = null;
	
	public void Awake ()
	{
		Clear ();
	}

	public void Clear ()
	{
		for (int i=0; i<sprites.Length; i++) {
			sprites[i].gameObject.SetActive (false);
		}
	}

	public void Startup (int costs, string spriteName, int prog = 3)
	{
		// At least one sprite always flies: with 5 sprites, costs 0 gives 1 and costs 9 gives 5.
		costs = Mathf.Clamp (costs, 1, sprites.Length);
		for (int i=0; i<costs; i++) {
			sprites[i].gameObject.SetActive (true);
			sprites[i].spriteName = spriteName;
			sprites[i].transform.position = origin.position;
		}

		AudioTools.PlayAudio (SfxList.来自猎姬喷泉的铸造);

		StartCoroutine (Render (costs, prog));
	}

	public void OnDisable ()
	{
		Complete = null;
	}

	IEnumerator Render (int costs, int prog)
	{
		int i;
		// prog 1 gives t 0, the straight line in default; prog 2 gives 1 and prog 3 gives 2; prog
		// 4 wraps back to 0.
		var t = (prog - 1) % 3;
		switch (t) {
			case 1 :
				for (i=0; i<costs; i++) {
					StartCoroutine (TweenSprite1 (sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
					yield return new WaitForSeconds (Gap);
				}
				break;
			case 2 :
				for (i=0; i<costs; i++) {
					StartCoroutine (TweenSprite2 (sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
					yield return new WaitForSeconds (Gap);
				}
				break;
			case 3 :
				for (i=0; i<costs; i++) {
					StartCoroutine (TweenSprite3 (sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
					yield return new WaitForSeconds (Gap);
				}
				break;
			default :
				for (i=0; i<costs; i++) {
					StartCoroutine (TweenSprite0 (sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
					yield return new WaitForSeconds (Gap);
				}
				break;
		}

		// This fires costs × Gap seconds after the start, e.g. 0.4 s for 5 sprites, while the last
		// tweens are still moving.
		if (Complete != null) {
			Complete ();
			Complete = null;
		}
	}

	IEnumerator TweenSprite0 (GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		float dt = 0.0f;
		while (dt < time) {
			yield return 0;
			dt += UnityEngine.Time.deltaTime;
			// Vector3.Lerp clamps dt/time to 1, so the last frame lands exactly on end.
			sprite.transform.localPosition = Vector3.Lerp (from, end, dt/time);
		}
		sprite.SetActive (false);
	}
	
	IEnumerator TweenSprite1 (GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		sprite.transform.localPosition = from;
		var pos = from;
		// This is a parabola with its vertex at from, scaled to pass through end: (0,0) to
		// (100,50) gives k 0.005, so x 50 gives y 12.5.
		var k = (end.y - from.y)/((end.x - from.x)*(end.x - from.x));
		var dt = 0.0f;
		while (dt < time) {
			yield return 0;
			dt += UnityEngine.Time.deltaTime;
			pos.x = Mathf.Lerp (from.x, end.x, dt/time);
			pos.y = k*(pos.x - from.x)*(pos.x - from.x) + from.y;
			sprite.transform.localPosition = pos;
		}
		sprite.SetActive (false);
	}

	IEnumerator TweenSprite2 (GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		sprite.transform.localPosition = from;
		var pos = from;
		// This mirrors TweenSprite1: the vertex is at end, and the curve still passes through
		// from.
		var k = (from.y - end.y)/((from.x - end.x)*(from.x - end.x));
		var dt = 0.0f;
		while (dt < time) {
			yield return 0;
			dt += UnityEngine.Time.deltaTime;
			pos.x = Mathf.Lerp (from.x, end.x, dt/time);
			pos.y = k*(pos.x - end.x)*(pos.x - end.x) + end.y;
			sprite.transform.localPosition = pos;
		}
		sprite.SetActive (false);
	}

	IEnumerator TweenSprite3 (GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		sprite.transform.localPosition = from;
		var pos = from;
		// This is a cubic centred on the midpoint c. At x = from.x the cubed offset is dx³/8, so k
		// yields half the height difference and y equals from.y.
		var k = 4*(from.y - end.y)/((from.x - end.x)*(from.x - end.x)*(from.x - end.x));
		var c = 0.5f*(from + end);
		var dt = 0.0f;
		while (dt < time) {
			yield return 0;
			dt += UnityEngine.Time.deltaTime;
			pos.x = Mathf.Lerp (from.x, end.x, dt/time);
			pos.y = k*(pos.x - c.x)*(pos.x - c.x)*(pos.x - c.x) + c.y;
			sprite.transform.localPosition = pos;
		}
		sprite.SetActive (false);
	}
}
