/*
 * Lays out icon buttons in a ring around this object and reports which one was clicked by its
 * index. Bind builds one inactive child per icon name, Show activates them and tweens each from
 * the centre out to its point on the circle, and Hide tweens them back to zero scale at the
 * centre. Start binds testNames and OnGUI offers Show and Hide buttons.
 */
using UnityEngine;
using System;

public class RadiusButtons : MonoBehaviour
{
	public int radius;
	public float startAngle;
	public float animDuration;
	public float borderSize;
	
	public UIAtlas backgroundAtlas;
	public string backgroundName;
	
	public UIAtlas iconAtlas;
	
	private UIButton[] buttons;
	
	public string[] testNames;
	
	public event Action<int> onButtonClicked;
	
	private void ReleaseCurrent()
	{
		if(buttons != null)
		{
			foreach(var btn in buttons)
				DestroyImmediate(btn.gameObject);
		}
		buttons = null;
	}
	
	public void Bind(string[] iconsNames)
	{
		// Rebinding destroys the previous buttons first, so children never pile up.
		ReleaseCurrent();
		
		buttons = new UIButton[iconsNames.Length];
		for(int i=0; i<iconsNames.Length; ++i)
		{
			var btnObj = NGUITools.AddChild(gameObject);
			btnObj.layer = gameObject.layer;
			
			var background = NGUITools.AddChild<UISprite>(btnObj);
			background.atlas = backgroundAtlas;
			background.spriteName = backgroundName;
			background.depth = 0;
			background.gameObject.layer = gameObject.layer;
			background.color = Color.white;
			
			var icon = NGUITools.AddChild<UISprite>(btnObj);
			icon.atlas = iconAtlas;
			icon.spriteName = iconsNames[i];
			icon.depth = 1;
			icon.gameObject.layer = gameObject.layer;
			icon.color = Color.white;
			icon.MakePixelPerfect();
			
			// The background is the icon's pixel-perfect scale plus borderSize in x and y, and the
			// collider takes that same size as its click area.
			background.transform.localScale = icon.transform.localScale + new Vector3(borderSize, borderSize, 0);
			
			buttons[i] = btnObj.AddComponent<UIButton>();
			UIEventListener.Get(btnObj).onClick += OnBtnClicked;
			btnObj.SetActive(false);
			
			var boxCollider = buttons[i].gameObject.AddComponent<BoxCollider>();
			boxCollider.size = background.transform.localScale;
		}
	}
	
	public void Show()
	{
		if(buttons == null || buttons.Length == 0) return;
		
		var angle = startAngle;
		// Integer division spreads buttons evenly: 4 buttons give 90 degrees, while 7 give 51.
		var step = 360/buttons.Length;
		for(int i=0; i<buttons.Length; ++i)
		{
			NGUITools.SetActive(buttons[i].gameObject, true);
			TweenScale.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 1), new Vector3(1, 1, 1));
			// Rotating up about z is counterclockwise, so with startAngle 0 and 4 buttons they
			// land at up, left, down and right at distance radius.
			var pos = Quaternion.Euler(0, 0, angle)*Vector3.up * radius;
			TweenPosition.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 0), pos);
			angle += step;
		}
	}
	
	public void Hide()
	{
		for(int i=0; i<buttons.Length; ++i)
		{
			// Buttons stay active after hiding; they just shrink to nothing at the centre.
			TweenScale.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 0));
			TweenPosition.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 0));
		}
	}
	
	void OnBtnClicked(GameObject go)
	{
		Hide();
		
		if(onButtonClicked != null)
		{
			var btn = go.GetComponent<UIButton>();
			// The index reported is the clicked button's position in the array Bind built.
			for(int i=0; i<buttons.Length; ++i)
			{
				if(btn == buttons[i])
				{
					onButtonClicked(i);
					return;
				}
			}
		}
	}
	
	// Use this for initialization
	public void Start ()
	{
		Bind(testNames);
	}
	
	public void OnGUI()
	{
		if(GUILayout.Button("Show"))
			Show();
		if(GUILayout.Button("Hide"))
			Hide();
	}
}
