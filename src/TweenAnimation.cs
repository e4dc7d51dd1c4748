/*
 * Base for UI panels that fade: fading in tweens alpha 0 to 1 and scale 0.9 to 1 over 0.3 seconds,
 * and fading out reverses both. Subclasses override TriggerIn or TriggerOut to act when the alpha
 * tween ends.
 */
using UnityEngine;

public class TweenAnimation : MonoBehaviour {
	protected float fadeIn = 0.3f;
	protected float fadeOut = 0.3f;
	protected float fadeScale = 0.9f;
	
	public virtual void Show(){
		FadeIn();
	}
	
	public virtual void Hide(){
		gameObject.SetActive(false);
	}
	
	/* impl */
	
	protected virtual void FadeIn(){
		TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, fadeIn, 0.0f, 1.0f);
		tweenAlpha.onFinished += TriggerIn;
		TweenScale.Begin(gameObject, fadeIn, Vector3.one * fadeScale, Vector3.one);
	}
	
	protected virtual void FadeOut(){
		TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, fadeOut, 1.0f, 0.0f);
		tweenAlpha.onFinished += TriggerOut;
		TweenScale.Begin(gameObject, fadeOut, Vector3.one, Vector3.one * fadeScale);
	}
	
	/* event */
	protected virtual void TriggerIn(UITweener tweener)
	{
		// Unsubscribing here keeps repeated fades from stacking handlers on the same tweener.
		tweener.onFinished -= TriggerIn;
	}
	
	protected virtual void TriggerOut(UITweener tweener)
	{
		tweener.onFinished -= TriggerOut;
	}
}
