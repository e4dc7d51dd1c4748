/*
 * Activates the object before fading in and deactivates it once the fade-out alpha tween finishes.
 */
using UnityEngine;

public class TweenGameObject : TweenAnimation {
	public override void Show()
	{
		gameObject.SetActive(true);
		base.Show();
	}
	
	protected override void TriggerOut(UITweener tweener)
	{
		base.TriggerOut(tweener);
		gameObject.SetActive(false);
	}
}
