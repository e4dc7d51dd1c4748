/*
 * Shows one floating pointer label over a game object, slides it into place, and remembers the
 * last target so the pointer can be hidden and shown again. Each Slipping run takes a new value of
 * the shared slipIndex counter. A newer run, Close or the bullet timeout changes that counter, and
 * older runs then stop moving the pointer. Play hides the pointer on pause; on resume it either
 * reshows the pointer or reruns the slide for the remembered referent.
 */
using UnityEngine;
using System.Collections;

public class Indicators : MonoBehaviour
{
	public GlintLabel pointer;
	
	/// <summary>
	/// Last target given to Slipping; Play replays it after a pause and Close clears it.
	/// </summary>
	private Referent referent;
	
	/// <summary>
	/// Set once and never cleared here, so the bullet hint shows at most once for each instance of
	/// this component.
	/// </summary>
	private bool bulletIndicated;
	
	/// <summary>
	/// Counter for pointer runs, where 0 means no run is current.
	/// </summary>
	private int slipIndex = 0;
	
	public static Indicators Instance
	{
		get;
		private set;
	}
	
	public void Awake()
	{
		Instance = this;
		
		pointer.gameObject.SetActive(false);
	}
	
	public void OnDestroy()
	{
		Instance = null;
	}
	
	public void Indicate(GameObject go, Vector3 offset, string text = "", GlintDirection dir = GlintDirection.Down)
	{
		if (!isAlive)
		{		
			return;
		}
		
		StartCoroutine(Slipping(go, offset, text, dir));
	}
	
	public void IndicateRelive(GameObject go)
	{
		if (!isAlive)
		{
			return;
		}
		
		StartCoroutine(Slipping(go, Vector3.up * 24f, TextPool.GetConcept(9), GlintDirection.Down));
		
		// If the options view is open, the pointer is hidden at once through the pause path, but
		// referent stays set so a later Play(false) can bring it back.
		if (GameOption.Instance != null && GameOption.Instance.IsVisible)
		{
			Play(true, false);
		}
	}
	
	public void IndicateBullet(GameObject go)
	{
		if (!isAlive || bulletIndicated)
		{
			return;
		}
		
		bulletIndicated = true;
		
		StartCoroutine(Slipping(go, Vector3.up * 24f, TextPool.GetConcept(10), GlintDirection.Down));
		// Hides the pointer after five seconds unless another slide or Close has changed slipIndex
		// by then.
		StartCoroutine(Delaying(5f));
	}
	
	public void Close()
	{
		slipIndex = 0;
		referent = null;
		
		NGUITools.SetActive(pointer.gameObject, false);
	}
	
	public void Play(bool pause, bool once = false)
	{
		if (pause)
		{
			NGUITools.SetActive(pointer.gameObject, false);
		}
		else if (referent != null)
		{
			if (!isAlive)
			{
				referent = null;
			}
			else if (once)
			{
				NGUITools.SetActive(pointer.gameObject, true);
			}
			else
			{
				// Starting a new slide raises slipIndex, which also cancels any older run.
				StartCoroutine(Slipping(referent.obj, referent.offset, referent.content, referent.dir));
			}
		}
	}
	
	private IEnumerator Slipping(GameObject go, Vector3 offset, string text, GlintDirection dir)
	{
		referent = new Referent(go, offset, text, dir);
		
		// This local copy hides the field; comparing the two tells whether this run is still the
		// newest.
		int slipIndex = ++this.slipIndex;
		
		pointer.Text = text;
		pointer.Set(dir);
		
		NGUITools.SetActive(pointer.gameObject, true);
		
		float elapsed = 0f;
		
		// The target position is read once, so the pointer does not follow the object if it moves
		// later.
		Vector3 origPos = go.transform.position;
		
		while (slipIndex == this.slipIndex && elapsed < 0.5f)
		{
			yield return 0;
			
			elapsed += Time.deltaTime;
			
			//调整显示图标的位置到模型上
			pointer.cachedTrans.position = Vector3.Slerp(Vector3.zero, origPos, elapsed / 0.5f);
			// The offset is added in local space after the world position is set, so the parent
			// transform scales it.
			pointer.cachedTrans.localPosition += offset;
		}
		
		if (slipIndex == this.slipIndex)
		{
			pointer.cachedTrans.position = origPos;
			pointer.cachedTrans.localPosition += offset;
			
			Vector3 localPos = pointer.cachedTrans.localPosition;
			// Zeroes local depth so the pointer sits flat in its UI plane.
			localPos.z = 0f;
			pointer.cachedTrans.localPosition = localPos;
		}
	}
	
	private IEnumerator Delaying(float delay)
	{
		int slipIndex = this.slipIndex;
		
		yield return new WaitForSeconds(delay);
		
		if (slipIndex == this.slipIndex)
		{	
			this.slipIndex = 0;
			
			NGUITools.SetActive(pointer.gameObject, false);
		}
	}
	
	private bool isAlive
	{
		get
		{
			return gameObject.activeInHierarchy;
		}
	}
	
	private class Referent
	{
		public GameObject obj;
		
		public Vector3 offset;
		
		public string content;
		
		public GlintDirection dir;
		
		public Referent(GameObject go, Vector3 pos, string text, GlintDirection dr)
		{
			obj = go;
			offset = pos;
			content = text;
			dir = dr;
		}
	}
}
