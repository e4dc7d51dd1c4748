/*
 * Shows the latest public notice as HTML text for two seconds. A new notice stops the earlier
 * timer, sets the scale to zero and bounces it back to full size.
 */
using UnityEngine;
using System.Collections;
using client;

public class PublicAnnounce : MonoBehaviour {

	public const float duration = 2f;

	private NGUIHTML publicKillInfo;

	public void Awake() {
		publicKillInfo = GetComponent<NGUIHTML>();

		EventManager.AddListener(BattleEvent.Notice_Public, onNoticePublic);
	}

	private void onNoticePublic(GameEvent evt) {
		MessageNotice notice = (MessageNotice)evt.data;
		// Notices without detail are ignored, and any text already shown stays.
		if (notice.detail == null) {
			return;
		}
		// Stops the previous UpdateDisplay so its clearing step cannot blank the new text early.
		StopAllCoroutines();
		publicKillInfo.transform.localScale = Vector3.zero;
		TweenScale.Begin(gameObject, 0.6f, Vector3.one).method = UITweener.Method.BounceIn;
		StartCoroutine(UpdateDisplay(TextPool.Get(notice.msgid, notice.detail)));
	}

	private IEnumerator UpdateDisplay(string content) {
		publicKillInfo.html = content;
		yield return new WaitForSeconds(duration);
		publicKillInfo.html = string.Empty;
	}

	/// <summary>
	/// Clears text left over from a display that was cut off before its two seconds ended; Awake
	/// has already set publicKillInfo.
	/// </summary>
	public void OnEnable() {
		if (!string.IsNullOrEmpty(publicKillInfo.html)) {
			publicKillInfo.html = string.Empty;
		}
	}

	public void OnDestroy() {
		EventManager.RemoveListener(BattleEvent.Notice_Public, onNoticePublic);
	}

}
