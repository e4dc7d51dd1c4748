/*
 * Switches a sprite between a highlighted and a normal name whenever highlight is set. Raising
 * repaintNow repaints once on the next Update, after which the flag is cleared.
 */
using UnityEngine;

public class IndicatorItem : MonoBehaviour {
	public UISprite indicator;
	bool mHighlight;
	public bool repaintNow;
	public bool highlight{
		get{
            return mHighlight;
		}
		set{
			mHighlight=value;
			UpdateImage();
		}
	}
	void UpdateImage(){
		indicator.spriteName=mHighlight?"Bar_next2":"Bar_next";
	}
	public void Update(){
		if(!repaintNow)
			return;
		UpdateImage();
		repaintNow=false;
	}
}
