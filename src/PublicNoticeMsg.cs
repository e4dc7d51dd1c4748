/*
 * Shows a label that floats upward for 2.5 s and then destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class PublicNoticeMsg : MonoBehaviour {

	private UILabel label;
	private bool rising;

	public void Awake() {
		label = GetComponent<UILabel>();
	}

	public void Rise(string message) {
		// Calls made while it is already rising are ignored.
		if (!rising) {
			rising = true;
			label.text = message;
			StartCoroutine(Rising());
		}
	}

	private IEnumerator Rising() {
		Vector3 position = transform.localPosition;

		float count = 0;
		while (count <= 2.5f) {
			yield return 0;
			count += Time.deltaTime;
			// y is set from elapsed time rather than added, so the starting y is replaced and ends
			// near 160; x and z are kept.
			position.y = 64 * count;
			transform.localPosition = position;
		}

		rising = false;
		Destroy(gameObject);
	}

}
