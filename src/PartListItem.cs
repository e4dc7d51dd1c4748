/*
 * Renders one part list entry: it loads the icon for the part whose id is the data's key, then
 * shows the texture and name, and it hides and clears the icon when disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
public class PartListItem : BaseListItem<KeyValuePair<int,bool>>{
	public UITexture part;
	public UILabel nameLabel;
	protected override IEnumerator RenderTask ()
	{
		var item = ResearchData.GetPart (data.Key);
		var name = ResearchData.GetIconPath(item);
		var loader = WindowMgr.current.loader;
		yield return loader.Load (name);
		var texture = AssetLoader.getResource<Texture2D> (name);
		part.mainTexture = texture;
		NGUITools.SetActive (part.gameObject, true);
		nameLabel.text = item.name;
	}
	public void OnDisable(){
		NGUITools.SetActive (part.gameObject, false);
		part.mainTexture = null;
	}
}
