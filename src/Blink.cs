/*
 * Fades the object's alpha 0 to 1 and back, step seconds each way, for as long as it runs. Each
 * finish handler removes itself before starting the next tween, so handlers never stack up.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
  public float step;

  public void OnEnable()
  {
    TweenAlpha fadeIn = TweenAlpha.Begin(gameObject, step, 0f, 1f);
    fadeIn.onFinished += onFadeIn;
  }

  private void onFadeIn(UITweener tween)
  {
    tween.onFinished -= onFadeIn;
    TweenAlpha fadeOut = TweenAlpha.Begin(gameObject, step, 1f, 0f);
    fadeOut.onFinished += onFadeOut;
  }

  private void onFadeOut(UITweener tween)
  {
    tween.onFinished -= onFadeOut;
    TweenAlpha fadeIn = TweenAlpha.Begin(gameObject, step, 0f, 1f);
    fadeIn.onFinished += onFadeIn;
  }
}
