/*
 * Buffers public notices as text and releases at most one every 0.5 s from FixedUpdate, spawning a
 * rising message object for each.
 */
using UnityEngine;
using System.Collections.Generic;
using client;

public class PublicNotice : MonoBehaviour {

	public Object noticeMsg;

	/// <summary>
	/// Static, so the buffer and timer are shared by every instance; Awake and OnDestroy both clear
	/// the buffer.
	/// </summary>
	private static readonly List<string> msgs = new List<string>();
	/// <summary>
	/// Starting at MinValue lets the first message show at once.
	/// </summary>
	private static float msgtime = float.MinValue;

	public void Awake() {
		msgs.Clear();
		EventManager.AddListener(BattleEvent.Notice_Public, onNoticePublic);
	}

	public void OnDestroy() {
		msgs.Clear();
		EventManager.RemoveListener(BattleEvent.Notice_Public, onNoticePublic);
	}

	public void FixedUpdate() {
		if (msgs.Count > 0) {
			float time = Time.time;
			// E.g. with msgtime 10.0, the next message appears only after time passes 10.5.
			if (time > msgtime + 0.5f) {
				msgtime = time;
				AddMessage(msgs[0]);
				msgs.RemoveAt(0);
			}
		}
	}

	private void onNoticePublic(GameEvent evt) {
		MessageNotice notice = (MessageNotice)evt.data;
		// Every notice is queued here, including those without detail.
		msgs.Add(TextPool.Get(notice.msgid, notice.detail));
	}

	private void AddMessage(string message) {
		GameObject obj = (GameObject)Instantiate(noticeMsg);
		PublicNoticeMsg pnm = obj.GetComponent<PublicNoticeMsg>();
		pnm.transform.parent = transform;
		pnm.transform.localPosition = new Vector3(0f, 0f, -0.1f);
		pnm.transform.localRotation = Quaternion.identity;
		pnm.transform.localScale = new Vector3(24f, 24f, 1f);
		pnm.Rise(message);
	}
}
