/*
 * Slides a left and a right panel symmetrically along x, closing them to 23 units from centre or
 * opening them to 230. DoClose starts a tween only when the requested state differs from the
 * current one. Each new tween bumps a counter, so an older coroutine that is still running stops
 * without snapping or calling its callback.
 */
using UnityEngine;
using System.Collections;

public class BlockAnimation : MonoBehaviour {

	public const float Tween = 0.35f;
	public const float onpos = 23f;
	public const float offpos = 230f;

	public Transform left;
	public Transform right;

	int tweenIndex = 1;
	public bool closed {
		get;
		private set;
	}

	public void DoReset(bool close=true){
		tweenIndex = 1;
		closed = close;
		Position(close ? onpos : offpos);
	}

	public void DoClose(bool close, System.Action finish = null){
		if (closed != close) {
			closed = close;
			var from = close ? offpos : onpos;
			var end = close ? onpos : offpos;
			StartCoroutine(Tweening(from, end, finish));
		}
	}

	IEnumerator Tweening(float from, float end, System.Action finish){
		tweenIndex += 1;
		var index = tweenIndex;
		var tem = right.localPosition.x;
		// The clock starts part way through, so an interrupted tween takes only the remaining
		// time. For example, closing from 126.5 toward 23 covers 103.5 of 207, which gives time
		// 0.175, half of Tween. The Lerp then resumes at the same spot.
		var time = Tween * (1 - Mathf.Abs(end-tem) / (offpos - onpos));
		while (index == tweenIndex && time < Tween) {
			yield return 0;
			time += Time.deltaTime;
			var progress = time / Tween;
			tem = Mathf.Lerp(from, end, progress);
			Position(tem);
		}

		if (index == tweenIndex) {
			Position (end);
			if (finish != null){
				finish();
			}
		}
	}

	void Position(float pos){
		left.localPosition = Vector3.left * pos;
		right.localPosition = Vector3.right * pos;
	}
}
