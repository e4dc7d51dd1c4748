/*
 * Scrolls a one-line label from right to left like a news ticker. After a 1 second pause, the
 * label moves left from its start position until it has travelled its own scaled width, then jumps
 * to maxLen right of the start and scrolls again. This repeats while the component is enabled.
 */
using System.Collections;
using UnityEngine;


public class RollingLabel : MonoBehaviour
{
	[HideInInspector]
	public UILabel label;
	Vector3 start ;

	public float speed;

	public float maxLen; 

	public void Awake(){
		label = GetComponent< UILabel>();
		start = transform.localPosition;
	}

	public void OnEnable(){
		StartCoroutine(Rolling());
	}

	public void OnTextSet(){
		StopAllCoroutines ();
		// Empty text or a disabled component leaves the label parked at its start position instead
		// of scrolling.
		if (enabled && !string.IsNullOrEmpty (label.text)) {
			StartCoroutine(Rolling());
		} else {
			label.transform.localPosition = start;
		}
	}

	//work for one line and style UILabel
	IEnumerator Rolling(){
		label.transform.localPosition = start;
		yield return new WaitForSeconds (1);
		// The width is measured once per run, so text changed later needs OnTextSet to restart the
		// scroll with the new width.
		var labelSize = label.relativeSize * transform.localScale.x;
		var pos = start;
		while (enabled) {
			var end = start;
			end.x -= labelSize.x;
			pos.x -= speed * Time.deltaTime;
			while (pos.x >= end.x ) {
				label.transform.localPosition = pos;
				yield return 0;
				pos.x -= speed * Time.deltaTime;
			}
			// E.g. with start x 0, width 200 and maxLen 300, the label scrolls to -200, jumps to
			// 300 and scrolls back down to -200.
			pos.x = start.x + maxLen;
			label.transform.localPosition = pos;
			yield return 0;
		}
	}
}
