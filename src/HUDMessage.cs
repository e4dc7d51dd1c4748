/*
 * Shows a short stack of floating messages under this transform. Add spaces entry start times at
 * least a second apart, keeps the list sorted by movement start and sets remained, which launches
 * UpdateTrans for non-static stacks. Each frame that coroutine keeps three entries, drives scale,
 * rise and fade from the curves, deletes expired entries, stacks the rest upward and clears
 * remained when the list empties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HUDMessage : MonoBehaviour
{
	protected class MessageEntry
	{
		public GameObject content;
		public float time = 0f;
		public float stay = 0f;
		public Transform cachedTrans;
		public float offset = 0f;

		public float movementStart
		{
			// Rise and fade are timed from here, while the scale-in is timed from time.
			get { return time + stay; }
		}
	}
	
	readonly List<MessageEntry> mList = new List<MessageEntry>();
	
	/// <summary>
	/// Holds full opacity until one second past movementStart, then fades out by three seconds.
	/// </summary>
	public AnimationCurve alphaCurve = new AnimationCurve(
		new Keyframe(1f, 1f),
		new Keyframe(3f, 0f));
	
	public UILabel.Effect effect = UILabel.Effect.None;
	
	public UIFont font = null;
	
	public AnimationCurve offsetCurve = new AnimationCurve(
		new Keyframe(0f, 0f),
		new Keyframe(3f, 40f));
	
	public AnimationCurve scaleCurve = new AnimationCurve(
		new Keyframe(0f, 0f),
		new Keyframe(0.25f, 1f));
	
	bool mRemained = false;
	/// <summary>
	/// Copied in Awake; only their last key times are read, to decide when entries expire.
	/// </summary>
	Keyframe[] offsets;
	Keyframe[] alphas;
	Keyframe[] scales;

	public bool isVisible
	{
		get
		{
			return mList.Count != 0;				
		}
	}
	
	public bool remained
	{
		get { return mRemained; }
		set
		{
			// A repeated true is ignored, so consecutive Adds do not start more coroutines.
			if (mRemained == value)
				return;
			mRemained = value;
			if (mRemained && !isStatic)
				StartCoroutine(UpdateTrans());
		}
	}
	
	public bool isStatic = false;

	#region Good Code
	static int Comparison(MessageEntry a, MessageEntry b)
	{
		if (a.movementStart < b.movementStart)
			return -1;
		if (a.movementStart > b.movementStart)
			return 1;
		return 0;
	}
	#endregion

	#region Unity Callback

	void Awake()
	{
		offsets = offsetCurve.keys;
		alphas = alphaCurve.keys;
		scales = scaleCurve.keys;
	}
	
	void Delete(MessageEntry ent)
	{
		mList.Remove(ent);
		GameObject.Destroy(ent.content);
	}

	public void Clear()
	{
		foreach (MessageEntry ent in mList)
			GameObject.Destroy(ent.content);
		mList.Clear();
	}
	
	public void Add(string text, Color color)
	{
		// A stay of -1 puts movementStart a second before time, so the fade begins as soon as the
		// entry appears.
		Add(text, color, 0f, -1f);
	}
	
	public void Add(GameObject obj, float stayDuration)
	{
		if (!enabled)
			return;

		float time = Time.time;
		if (mList.Count > 0)
		{
			var lastTime = mList[mList.Count - 1].time;
			// Example: with the last listed entry at time 10.0, an Add at 10.2 is queued to 11.0.
			time = Mathf.Max(lastTime + 1f, time);
		}
		
		MessageEntry ent = new MessageEntry()
		{
			time = time,
			stay = stayDuration,
			content = obj,
			cachedTrans = obj.transform,
		};
		mList.Add(ent);

		var myTrans = this.transform;
		
		Transform trans = obj.transform;
		trans.position = myTrans.position;
		trans.rotation = myTrans.rotation;
		// Zero x and y make the entry grow in through scaleCurve; z is kept as the size the
		// coroutine multiplies by.
		if (!isStatic)
		{
			Vector3 scale = trans.localScale;
			scale.x = scale.y = 0;
			trans.localScale = scale;
		}
		trans.parent = transform;
		
		mList.Sort(Comparison);
		
		remained = true;

		// hide if child should hide
		if (GetComponent<UIFollowTarget>() != null && !GetComponent<UIFollowTarget>().IsVisible)
			NGUITools.SetActive(obj, false);
	}

	#endregion
	
	public void Add(string text, Color color, float size, float stayDuration)
	{
		if (!enabled)
			return;
		
		UILabel msg = NGUITools.AddWidget<UILabel>(gameObject);
		// For moving labels z carries the font size: with dynamicFontSize 20 and a scale curve
		// value of 0.5 the label becomes (10, 10, 20).
		if (isStatic)
			msg.transform.localScale = Vector3.one * (size <= 0 ? font.dynamicFontSize : size);
		else
			msg.transform.localScale = new Vector3(0f, 0f, size <= 0 ? font.dynamicFontSize : size);
		Add(msg.gameObject, stayDuration);

		msg.font = font;
		msg.text = text;
		msg.color = color;
	}

	public void AddWithBoard(string text, Color color, float size, float stayDuration) {
		if (!enabled)
			return;
		
		// The container keeps z scale 1, so it grows to unit size while the label carries the text
		// size.
		GameObject container = new GameObject ();
		container.transform.parent = this.gameObject.transform;
		container.transform.localPosition = Vector3.zero;
		container.transform.localScale = Vector3.one;

		UISprite bg = NGUITools.AddWidget<UISprite> (container);
		bg.atlas = AssetLoader.getResource<GameObject> ("AtlasUI").GetComponent<UIAtlas>();
		bg.spriteName = "BG_Gradient3";
		bg.type = UISprite.Type.Sliced;

		UILabel msg = NGUITools.AddWidget<UILabel>(container);
		msg.background = bg;
		msg.fixBackgroundSize = true;
		msg.borderSize = new Vector2 (25f, 25f);

		Add(container, stayDuration);

		msg.font = font;
		msg.text = text;
		msg.color = color;
		float scale = (size <= 0 ? msg.font.dynamicFontSize : size);
		msg.transform.localScale = Vector3.one * scale;
	}
	#region Unity Callback
	void OnDisable ( ) {
		int i = mList.Count;
		// Walks backwards so RemoveAt does not skip entries; entries whose content was destroyed
		// elsewhere are dropped.
		while (i > 0) {
			MessageEntry ent = mList[--i];
			if (ent.content != null) {
				ent.content.SetActive (false);
			} else {
				mList.RemoveAt (i);
			}
		}
	} // end OnDisable ()

	public void OnEnable() {
		int i=mList.Count;
		while (i>0) {
			MessageEntry ent = mList[--i];
			if (ent.content != null) {
				ent.content.SetActive (true);
			} else {
				mList.RemoveAt (i);
			}
		}
		// The coroutine loop ends once disabled, so it is started again here.
		if(mRemained && !isStatic)
			StartCoroutine(UpdateTrans());
	}

	public void OnDestroy ( ) {
		int i = mList.Count;
		while (i > 0) {
			MessageEntry ent = mList[--i];
			if (ent!=null && ent.content != null)
				GameObject.Destroy (ent.content);
		}
	} // end OnDestroy ()
	#endregion
	
	IEnumerator UpdateTrans()
	{
		while (enabled)
		{
			if (mList.Count == 0)
			{
				remained = false;
				yield break;
			}

			float timeNow = Time.time;

			// With the default curves endTime is 3, so an entry is deleted once it is more than
			// three seconds past movementStart.
			float maxOffsetTime = Mathf.Max(offsets[offsets.Length - 1].time, alphas[alphas.Length - 1].time);

			float maxStayTime = scales[scales.Length - 1].time;
			
			float endTime = Mathf.Max(maxStayTime, maxOffsetTime);

			//declearate for GC
			MessageEntry ent;
			float passedTime;

			// Only the three earliest entries by movementStart survive; later ones are destroyed
			// at once.
			for (int i = mList.Count - 1; i >= 3; --i)
			{
				ent = mList[i];
				mList.RemoveAt(i);
				GameObject.Destroy(ent.content);
			}
			
			for (int i = mList.Count; i > 0; )
			{
				ent = mList[--i];
				
				passedTime = timeNow - ent.movementStart;
				ent.offset = offsetCurve.Evaluate(passedTime);
				NGUITools.SetAlphaRecursive(ent.content, alphaCurve.Evaluate(passedTime));

				float scale = scaleCurve.Evaluate(timeNow - ent.time);
				if (scale < 0.001f)
					scale = 0.001f;
				float depthScale = ent.cachedTrans.localScale.z;
				scale *= depthScale;
				ent.cachedTrans.localScale = new Vector3(scale, scale, depthScale);

				if (passedTime > endTime)
					Delete(ent);
			}

			float height = 0f;
			// Stacks from the last entry upward: offsets 0 and 30 with a rounded height of 20 put
			// the last entry at 0 and the previous one at 30, leaving height 50.
			for (int i = mList.Count; i > 0; )
			{
				ent = mList[--i];
				
				height = Mathf.Max(height, ent.offset);
				ent.cachedTrans.localPosition = new Vector3(0f, height, 0f);
				height += Mathf.Round(ent.cachedTrans.localScale.y);
			}
			
			yield return 0;
		}
	}
}
