/*
 * Every physics step, rescales the object along one axis to a random size between half and all of
 * the sprite's scale at Awake.
 */
using UnityEngine;

public class AudioWaveEffect : MonoBehaviour
{
	public bool isVertical;
	
	private float awakeSize;
	private UISprite sprite;
	
	void Awake()
	{
		sprite = GetComponent<UISprite>();
		// The size is captured once, so the jitter never drifts; an Awake y scale of 40 gives
		// heights in [20, 40].
		awakeSize = (!isVertical)
			? sprite.transform.localScale.x
			: sprite.transform.localScale.y;
	}
	
	void FixedUpdate()
	{
		if (isVertical) {
			transform.localScale = new Vector3(transform.localScale.x, Random.Range(awakeSize/2, awakeSize), transform.localScale.z);
		} else {
			transform.localScale = new Vector3(Random.Range(awakeSize/2, awakeSize), transform.localScale.y, transform.localScale.z);
		}
	}
}
