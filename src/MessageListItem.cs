/*
 * List row for a NativeMessage, with a background, logo texture and HTML content. Its RenderTask
 * coroutine ends at once.
 */
using UnityEngine;
using System.Collections;
using QiPlayer;
using com.syvanex.data;
using HTMLEngine;

public class MessageListItem : BaseListItem<NativeMessage>
{
	public UISprite background;
	public UITexture logo;
	public float borderSize;
	public NGUIHTML content;
	public BoxCollider cachedcollider;

	public Vector2 margin;
	public Vector2 selfContentOffset;

	public Color selfColor;
	
	bool isSelf;
	
	public void OnDisable()
	{
		// Drops the logo texture reference each time the row is disabled.
		logo.mainTexture = null;
	}

	public override void Awake()
	{
		cachedcollider = GetComponent<BoxCollider>();
	}

	protected override IEnumerator RenderTask()
	{
		yield break;
	}
	
}
