/*
 * Keeps a static Instance of the state panel and shows or hides it. Start hides it unless the
 * player is waiting to relive. Show also closes an open options panel and makes the top panels
 * visible.
 */
using UnityEngine;

public class StatePanel : MonoBehaviour {

	public GameOption options;

	public TopPanel topPanel;

	public GameObject topLeft;

	public static StatePanel Instance { get; private set; }

	public void Awake() {
		Instance = this;
	}

	public void Start() {
		if (!Status.WaitingRelive) {
			Hide();
		}
	}

	public void OnDestroy() {
		Instance = null;
	}

	public void Show() {
		gameObject.SetActive(true);
		ShowInfo(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	public void ShowInfo(bool visible) {
		// An options panel that is open is toggled closed on every call.
		if (options.gameObject.activeSelf) {
			options.Toggle();
		}
		// Changes active state only when it differs from the requested visibility.
		if (topPanel.gameObject.activeSelf != visible) {
			topPanel.gameObject.SetActive(visible);
		}
		if (topLeft.activeSelf != visible) {
			topLeft.SetActive(visible);
		}
	}

}
