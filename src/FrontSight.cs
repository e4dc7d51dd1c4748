/*
 * Listens for battle hit and injure events and shows two short-lived screen cues: a hit hint set
 * from the event's integer data, and an injure marker rotated toward the incoming direction with
 * an effect attached. Each cue is hidden by its own coroutine, and a per-cue counter makes only
 * the newest coroutine do the hiding, so a fresh event extends the cue. Listeners are added in
 * Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class FrontSight : MonoBehaviour
{
	public HitHint hithint;
	public GameObject injure;
	public HitEffectHolder hitEffect;
	public float HitDuration = 0.5f;	//命中可持续时间
	public float InjureDuration = 1;	//受击可持续时间
	private int hitIndex = 0;
	private int injureIndex = 0;
	private Vector3 injureAngle = Vector3.zero;

	void Awake()
	{
		Hide();
		if (hitEffect == null)
		{
			hitEffect = gameObject.GetComponent<HitEffectHolder>();
		}
		EventManager.AddListener(BattleEvent.Game_Tip_Hit, onTipHit);
		EventManager.AddListener(BattleEvent.Game_Tip_Injure, onTipInjure);
	}

	void OnDisable()
	{
		if (injure != null)
		{
			injure.SetActive(false);
		}
		if (hithint != null)
		{
			hithint.gameObject.SetActive(false);
		}
	}

	public void onTipHit(GameEvent evt)
	{
		hithint.SetHit((int)evt.data);
		hithint.gameObject.SetActive(true);
		StartCoroutine(Hitting());
	}

	//命中可持续时间
	IEnumerator Hitting()
	{
		// Capturing the incremented counter lets a later hit invalidate this wait: with hits at 0s
		// and 0.3s and HitDuration 0.5, the first wakes at 0.5s, sees 2 against 1 and leaves the
		// hint up until 0.8s.
		int tip = ++hitIndex;
		yield return new WaitForSeconds(HitDuration);
		if (tip == hitIndex)
		{
			NGUITools.SetActive(hithint.gameObject, false);
		}
	}

	public void onTipInjure(GameEvent evt)
	{
		client.TipInjure data = (client.TipInjure)evt.data;
		injure.SetActive(true);
		injureAngle.z = data.dir;
		// The marker uses the negated direction, while the effect gets 90 minus it, so a dir of 30
		// gives the effect an angle of 60.
		injure.transform.localEulerAngles = -injureAngle;
		StartCoroutine(Fading());
		hitEffect.Attach(data.hitEFX, 90f - injureAngle.z);
	}

	//受击可持续时间
	IEnumerator Fading()
	{
		int tip = ++injureIndex;
		float passed = InjureDuration;
		// A newer injure event bumps the counter and ends this loop early, and the check below
		// then leaves the reset to that newer coroutine.
		while (tip == injureIndex && passed > 0)
		{
			yield return 0;
			passed -= Time.deltaTime;
		}
		if (tip == injureIndex)
		{
			injure.SetActive(false);
			injureAngle = Vector3.zero;
			injure.transform.localEulerAngles = injureAngle;
		}
	}

	//隐藏全部视觉提示
	public void Hide()
	{
		injure.SetActive(false);
		hithint.gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		EventManager.RemoveListener(BattleEvent.Game_Tip_Hit, onTipHit);
		EventManager.RemoveListener(BattleEvent.Game_Tip_Injure, onTipInjure);
	}
}
