/*
 * Shows personal kill notices one at a time from a queue. Each Notice_Private event appends to the
 * notices list, and a DelayNotice loop starts only if the list was empty before. That loop takes
 * the head notice and hides everything. It then shows a plate, a badge and combo markers, bounces
 * killType in, slides the newest marker into place, holds, and removes the notice. The list and
 * all shown objects are shared by the handler, the loop and OnDisable; OnDisable empties the list
 * and hides everything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client;

public class PrivateNoticeBoard : MonoBehaviour {

	public GameObject[] plates;
	public GameObject[] kills;

	public GameObject killType;
	public UISprite killNum;

	public UISprite firstBlood;
	public UISprite blow;
	public UISprite godLike;
	public UISprite matrix;
	public UISprite headshot;
	public UISprite melee;
	public UISprite hunter;
	public GameObject killHunter;
	public UISprite infect;
	public UISprite shield;

	/// <summary>
	/// Raised by each KillHunterAnimation run, so only the most recent run hides killHunter when
	/// its animation stops.
	/// </summary>
	private int killIndex;

	public void Awake() {
		Clear();
	}

	/// <summary>
	/// The head is the notice on screen; it stays in the list until its display ends.
	/// </summary>
	private readonly LinkedList<PrivateKillNotice> notices = new LinkedList<PrivateKillNotice>();

	public void OnEnable() {
		EventManager.AddListener(BattleEvent.Notice_Private, OnNoticePrivate);
	}

	public void OnDisable() {
		notices.Clear();
		Clear();
		EventManager.RemoveListener(BattleEvent.Notice_Private, OnNoticePrivate);
	}

	private void OnNoticePrivate(GameEvent evt) {
		PrivateKillNotice notice = (PrivateKillNotice)evt.data;
		notices.AddLast(notice);
		// Count is 1 only when the list was empty before this add, meaning no DelayNotice loop is
		// running; otherwise the running loop reaches this notice later.
		if (notices.Count < 2) {
			StartCoroutine(DelayNotice());
		}
	}

	private void Clear() {
		for (int i = 0, count = plates.Length; i < count; i++) {
			plates[i].SetActive(false);
		}
		for (int i = 0, count = kills.Length; i < count; i++) {
			kills[i].SetActive(false);
		}
		killNum.gameObject.SetActive(false);
		firstBlood.gameObject.SetActive(false);
		blow.gameObject.SetActive(false);
		godLike.gameObject.SetActive(false);
		matrix.gameObject.SetActive(false);
		headshot.gameObject.SetActive(false);
		infect.gameObject.SetActive(false);
		shield.gameObject.SetActive(false);
		melee.gameObject.SetActive(false);
		hunter.gameObject.SetActive(false);
		killHunter.gameObject.SetActive(false);
	}

	private IEnumerator DelayNotice() {
		PrivateKillNotice notice;
		bool norm;
		int pos;

		do {
			notice = notices.First.Value;
			Clear();
			// Leaves a 0.15 s gap with everything hidden between notices.
			yield return new WaitForSeconds(0.15f);

			// Set to false below for Blow, Infection, Shield and KillHunter, which show no combo
			// markers.
			norm = true;
			// Combos up to 3 use plates[0], higher ones plates[1]; e.g. combokill 5 gives
			// plates[1]. FirstBlood, Blow, Infection and Melee always use plates[0], while Shield
			// and KillHunter show no plate.
			pos = notice.combokill <= 3 ? 0 : 1;

			switch (notice.killtype) {
			case PrivateKillNotice.Type.Normal:
				plates[pos].SetActive(true);
				KillNum(killNum, notice.combokill);
				break;
			case PrivateKillNotice.Type.FirstBlood:
				plates[0].SetActive(true);
				firstBlood.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.Blow:
				norm = false;
				plates[0].SetActive(true);
				blow.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.SuperGod:
				plates[pos].SetActive(true);
				godLike.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.KillMatrix:
				plates[pos].SetActive(true);
				matrix.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.HeadShot:
				plates[pos].SetActive(true);
				headshot.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.Infection:
				norm = false;
				plates[0].SetActive(true);
				infect.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.Shield:
				norm = false;
				shield.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.Melee:
				plates[0].SetActive(true);
				melee.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.Hunter:
				plates[pos].SetActive(true);
				hunter.gameObject.SetActive(true);
				break;
			case PrivateKillNotice.Type.KillHunter:
				norm = false;
				StartCoroutine(KillHunterAnimation());
				break;
			}

			if (norm) {
				int n = Mathf.Min(notice.combokill - 1, kills.Length);
				for (int i = 0; i < n; i++) {
					kills[i].SetActive(true);
				}
			}

			// The 0.3 s bounce matches the wait that follows, so the markers slide in after the
			// badge lands.
			TweenScale.Begin(killType, 0.3f, Vector3.zero, Vector3.one).method = UITweener.Method.BounceIn;
			yield return new WaitForSeconds(0.3f);

			if (norm && notice.combokill - 1 < kills.Length) {
				StartCoroutine(Inserting(kills[notice.combokill - 1]));
			}
			// Each notice stays about 1.95 s in total (0.15 + 0.3 + 1.5).
			yield return new WaitForSeconds(1.5f);

			// Removing only now keeps the list non-empty during display, so new events queue
			// behind this notice rather than starting a second loop.
			notices.RemoveFirst();
		} while (notices.Count > 0);

		Clear();
	}

	private IEnumerator KillHunterAnimation() {
		// Captures this run's number; a later run changes killIndex and takes over killHunter.
		int i = ++killIndex;
		killHunter.gameObject.SetActive(true);
		killHunter.animation.wrapMode = WrapMode.Once;
		while (killHunter.animation.isPlaying) {
			yield return new WaitForFixedUpdate();
		}
		// If a newer run started meanwhile, it owns killHunter, so this run leaves it visible.
		if (i == killIndex) {
			killHunter.gameObject.SetActive(false);
		}
	}

	private IEnumerator Inserting(GameObject kill) {
		Transform trans = kill.transform;
		Vector3 posB = trans.localPosition;
		// Starts the marker 160 units along its up vector from its resting position and slides it
		// back over 0.12 s.
		Vector3 posA = trans.up * 160f + posB;
		trans.localPosition = posA;
		kill.SetActive(true);

		float time = 0f;
		while (time <= 0.12f) {
			yield return 0;
			time += Time.deltaTime;
			trans.localPosition = Vector3.Lerp(posA, posB, time / 0.12f);
		}
		// Leaves the marker exactly at its resting position.
		trans.localPosition = posB;
	}

	private static void KillNum(UISprite sprite, int num) {
		// Only combos 2 to 7 have a badge sprite; e.g. 3 shows Icon_Triplekill, while 1 or 8 hides
		// the badge.
		if (num < 2 || num > 7) {
			sprite.gameObject.SetActive(false);
			return;
		}

		string spriteName = string.Empty;
		switch (num) {
		case 2: spriteName = "Icon_doublekill"; break;
		case 3: spriteName = "Icon_Triplekill"; break;
		case 4: spriteName = "Icon_quadrakill"; break;
		case 5: spriteName = "Icon_Pentakill"; break;
		case 6: spriteName = "Icon_Hexakill"; break;
		case 7: spriteName = "Icon_Heptakill"; break;
		}

		sprite.gameObject.SetActive(true);
		sprite.spriteName = spriteName;
	}
}
