/*
 * Builds an emotion picker in Start by adding one EmotionItem per emotion from CsEmotionMgr to a
 * UITable. It relays each item's selection to the emotionSelected callback and then hides itself.
 * While enabled, clicking the modal dimmer background also hides it. Show, Hide and Toggle keep
 * isVisible in step with the active state.
 */
using UnityEngine;
using com.syvanex.data;
using HTMLEngine;
using System;

public class Emotion : BaseModal
{
	public Action<EmotionItem> emotionSelected;

	public UITable emotionTable;
	public GameObject emotionPrefab;

	void Start()
	{
		// This name matches the onEmotionSelected method of EmotionItemLink, which every
		// EmotionItem adds to its HTML content.
		HtmlEngineMgr.instance.linkFunctionName = "onEmotionSelected";
		HtEngine.LinkHoverColor = HtColor.Parse("#d5d5d9");

		foreach (com.syvanex.data.Emotion e in CsEmotionMgr.instance.emotions)
		{
		    GameObject go = NGUITools.AddChild(emotionTable.gameObject, emotionPrefab);
			EmotionItem item = go.GetComponent<EmotionItem>();
			item.SetDataSource(e);
            item.Render();
			item.onEmotionSelected += OnEmotionSelected;

			//the NGUIHTML result bound is wrong
			BoxCollider colider = item.GetComponentInChildren<BoxCollider>();
			if(colider != null)
			{
				Vector3 size = colider.transform.localScale;
				// The check reads the transform's localScale, not the collider size. For a scale
				// of (30, 50), x is under 40, so the collider's local size becomes 1.6 on each
				// axis.
				if(size.x < 40f || size.y < 40f)
				{
					colider.size = Vector3.one * 1.6f;
				}
			}
		}
		// Reposition runs once, after every child has been added, so the table lays them all out
		// together.
		emotionTable.Reposition();
	}

	void OnEmotionSelected(EmotionItem item)
	{
		// Listeners are notified before Hide deactivates the picker.
		if(emotionSelected != null)
			emotionSelected(item);

		Hide();
	}

    public override void OnEnable()
    {
        base.OnEnable();
        // OnDisable clears this again, so the dimmer keeps no callback into a hidden picker.
        ModalDimmer.instance.BackgroundClicked = Hide;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        ModalDimmer.instance.BackgroundClicked = null;
    }

    //宿主调用显示
    bool isVisible = false;
	public void Show()
	{
        isVisible = true;
		NGUITools.SetActive(gameObject, true);
	}

	public void Hide()
	{
        isVisible = false;
		NGUITools.SetActive(gameObject, false);
	}

    public void Toggle()
	{
		// isVisible changes only through Show and Hide.
		if(isVisible) Hide(); else Show();
	}
}
