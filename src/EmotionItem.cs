/*
 * Shows one emotion as an HTML link wrapping its sprite. Clicks reach it through an
 * EmotionItemLink added in Awake and are re-raised as onEmotionSelected with this item.
 * SetDataSource must run before Render.
 */
using UnityEngine;
using System;
using com.syvanex.data;
using HTMLEngine;

public class EmotionItem : MonoBehaviour {
    [HideInInspector]
    public string spriteName;

	public NGUIHTML content;

    [HideInInspector]
	public int id;

    public event Action<EmotionItem> onEmotionSelected;

	com.syvanex.data.Emotion emotion;

	public void Awake()
	{
		EmotionItemLink link = content.gameObject.AddComponent<EmotionItemLink>();
		link.onEmotionSelectedDelegate += onItemLinkSelected;
	}

	public void SetDataSource(com.syvanex.data.Emotion dataSource)
	{
		emotion = dataSource as com.syvanex.data.Emotion;
	}

    public void Render()
	{
        spriteName = string.Format("{0}/{1}", emotion.altlas, emotion.spriteName);
        // For id 3, atlas "face" and sprite "smile", this gives <a href='3'><img
        // src='face/smile'></a>.
        content.html = string.Format("<a href='{0}'><img src='{1}'></a>", emotion.id, spriteName);
	}

	void onItemLinkSelected()
	{
		if(onEmotionSelected != null)
			onEmotionSelected(this);
	}
}
