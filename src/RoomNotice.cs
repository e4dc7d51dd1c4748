/*
 * Queues room chat and online-status lines and shows one every 1.25 s, VIP messages first. Each
 * message object is tweened from activePos to inactivePos, then deactivated and pooled for reuse.
 * Instance exposes the live component for Push calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoomNotice : MonoBehaviour {

	/// <summary>
	/// talk is true for chat lines; the online-status Push sets it to false.
	/// </summary>
	public class Msg {
		public int roleid;
		public string name;
		public string content;
		public int monthcard;
		public int viplevel;
		public bool talk;
		public Msg() {
			talk = true;
		}
	}

	public Object noticeMsg;

	public Transform activePos;
	public Transform inactivePos;

	private static float timeTween = 8;

	private static float TimeTween {
		get {
			return timeTween;
		}
	}

	private readonly Queue<Msg> queues = new Queue<Msg>();
	private readonly Queue<Msg> vipqueue = new Queue<Msg>();
	private readonly LinkedList<GameObject> noticeObjs = new LinkedList<GameObject>();
	private float time;

	public static RoomNotice Instance { get; private set; }

	public void Awake() {
		Instance = this;
		// Scales the 8 s slide by aspect ratio relative to 1024x768; e.g. 1920x1080 gives 8 ×
		// 1.333 ≈ 10.7 s.
		timeTween = 8 * (Screen.width * 768f / (Screen.height * 1024));
		float offset = LLayout.Width * 0.5f;
		activePos.localPosition = Vector3.right * offset;
		// The message starts half the layout width to the right and ends that far plus 300 to the
		// left.
		inactivePos.localPosition = -Vector3.right * (offset + 300f);
	}

	public void OnDestroy() {
		Instance = null;
	}

	/// <summary>
	/// Drops pending messages but keeps the pool of finished objects.
	/// </summary>
	public void OnDisable() {
		queues.Clear();
		vipqueue.Clear();
	}

	public void FixedUpdate() {
		// Normal messages are shown only when the VIP queue is empty.
		if (Time.time - time > 1.25f) {
			time = Time.time;
			if (vipqueue.Count > 0) {
				NewNotice(vipqueue.Dequeue());
			} else if (queues.Count > 0) {
				NewNotice(queues.Dequeue());
			}
		}
	}

	public Msg Push(int id, string n, string c, int m, int vip) {
		Msg msg = new Msg() {
			roleid = id,
			name = n,
			content = c,
			monthcard = m,
			viplevel = vip,
		};

		if (vip > 0) {
			vipqueue.Enqueue(msg);
		} else {
			queues.Enqueue(msg);
		}

		return msg;
	}

	public Msg Push(int id, string n, int m, int vip, int online) {
		// online 0 selects concept text 65, any other value 66; talk is set false so RoomNoticeMsg
		// uses its status templates.
		Msg msg = Push(id, n, TextPool.GetConcept(online == 0 ? 65 : 66), m, vip);
		msg.talk = false;
		return msg;
	}

	private void NewNotice(Msg msg) {
		GameObject obj;
		// Reuses a pooled object if one is free; otherwise it creates a new one.
		if (noticeObjs.Count > 0) {
			obj = noticeObjs.First.Value;
			obj.SetActive(true);
			noticeObjs.RemoveFirst();
		} else {
			obj = (GameObject)Instantiate(noticeMsg);
		}

		RoomNoticeMsg rnm = obj.GetComponent<RoomNoticeMsg>();
		rnm.transform.parent = transform;
		rnm.transform.localScale = Vector3.one;
		rnm.Rise(msg);

		TweenTransform pos = TweenTransform.Begin(rnm.gameObject, TimeTween, activePos, inactivePos);
		pos.method = UITweener.Method.EaseIn;
		pos.onFinished += OnTweenFinished;
	}

	private void OnTweenFinished(UITweener tween) {
		// Unsubscribes first so a pooled object that is reused does not pile up handlers.
		tween.onFinished -= OnTweenFinished;
		noticeObjs.AddLast(tween.gameObject);
		tween.gameObject.SetActive(false);
	}
}
