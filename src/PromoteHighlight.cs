/*
 * Makes a GameObject pulse between two colours: Twincle adds or reuses this component and starts a
 * loop that tweens to the second colour, waits interval seconds, tweens back and waits again, each
 * tween lasting one second. Stop ends the loop and sets the last tween's colour.
 */
using UnityEngine;
using System.Collections;

public class PromoteHighlight : MonoBehaviour {
	public Color32 from;
	public Color32 to;
	public float interval;
	TweenColor tween;

	IEnumerator AnimatedColor() {
		while (enabled) {
			tween = TweenColor.Begin(gameObject, 1.0f, to);
			yield return new WaitForSeconds(interval);
			tween = TweenColor.Begin(gameObject, 1.0f, from);
			yield return new WaitForSeconds(interval);
		}
	}
	/// <summary>
	/// Clearing enabled makes the while condition false, so the loop cannot resume after the object
	/// is re-enabled.
	/// </summary>
	public void OnDisable(){
		enabled = false;
	}
	public static void Twincle(GameObject go, Color from, Color to, float interval = 1f) {
		PromoteHighlight phl = go.GetComponent<PromoteHighlight>() ?? go.AddComponent<PromoteHighlight>();
		// Coroutines cannot start on an inactive object, so nothing happens when go is inactive.
		if (go.activeInHierarchy) {
			phl.from = from;
			phl.to = to;
			phl.interval = interval;
			phl.enabled = true;
            phl.StartCoroutine(phl.AnimatedColor());
		}
	}

    public static void Stop(GameObject go, Color color)
    {
        PromoteHighlight phl = go.GetComponent<PromoteHighlight>();
        if (phl != null)
        {
            // Deactivating stops the coroutine and runs OnDisable, which clears enabled; the
            // object is then reactivated with the given colour on the tween.
            phl.gameObject.SetActive(false);
            if (phl.tween != null)
                phl.tween.color = color;
            phl.gameObject.SetActive(true);
        }
    }
}
