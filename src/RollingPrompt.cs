/*
 * Shows text messages one at a time as a centred label that moves from a quarter to a tenth of the
 * screen height while fading by curve. Show queues text that arrives while a label is already
 * playing, and OnGUI takes the next one once the current label's duration ends. The static Create
 * sends text to the instance last set in Start, so Start must have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class RollingPrompt : MonoBehaviour
{
	public Color color;
	public float duration;
	public int fontSize;
	public string label;
	public AnimationCurve posCurve;
	public AnimationCurve alphaCurve;
	public float startYFec;
	public float endYFec;
	
	private GUIContent labelContent;
	private Rect rect;
	private readonly LinkedList<string> pops;
	private float startTime;
	private static RollingPrompt instance;
	private float fromY;
	private float toY;

	public RollingPrompt()
	{
		pops = new LinkedList<string>();
	}
	
	public void Start()
	{
		instance = this;
		startTime = Time.time;
		// A disabled component gets no OnGUI calls, so nothing draws until Show enables it.
		enabled = false;
		fromY = Screen.height * 0.25f;
		toY = Screen.height * 0.1f;
	}

	public void Show(string text)
	{
		if (enabled)
		{
			pops.AddLast(text);
		}
		else
		{
			label = text;
			labelContent = new GUIContent(label);
			startTime = Time.time;
			enabled = true;
		}
	}
	
	public void OnGUI()
	{
		// Normalises elapsed time to 0–1 over duration: with duration 2 and 1 s elapsed, time is
		// 0.5.
		var time = (Time.time - startTime) / duration;
		if (time > 1f)
		{
			if (pops.Count > 0)
			{
				label = pops.First.Value;
				labelContent = new GUIContent(label);
				pops.RemoveFirst();
				startTime = Time.time;
				time = 0;
			}
			else
			{
				enabled = false;
				return;
			}
		}

		var currentY = posCurve.Evaluate(time);
		var alpha = alphaCurve.Evaluate(time);

		// A curve value of 0 gives fromY (a quarter down) and 1 gives toY.
		var curY = Mathf.Lerp(fromY, toY, currentY);
		color.a = Mathf.Lerp(0f, 1f, alpha);

		// The label style is shared by all GUI code, so its size and colour are saved here and put
		// back after drawing.
		var prevSize = GUI.skin.label.fontSize;
		var prevColor = GUI.skin.label.normal.textColor;
		GUI.skin.label.fontSize = fontSize;
		GUI.skin.label.wordWrap = false;
		GUI.skin.label.normal.textColor = color;
		rect = GUILayoutUtility.GetRect(labelContent, GUI.skin.label);
		rect.x = (Screen.width - rect.width) / 2;
		rect.y = curY;
		GUI.Label(rect, label);
		GUI.skin.label.normal.textColor = prevColor;
		GUI.skin.label.fontSize = prevSize;
	}
	
	public static void Create(string content)
	{
		instance.Show(content);
	}
}
