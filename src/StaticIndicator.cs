/*
 * Indicator built over a fixed array of sprites. Reset marks every sprite locked. RenderTask
 * unlocks and shows the first count sprites, capped at the array length, and hides the rest when
 * hideInactive is set. setCurrentIndicator moves the current marker. A sprite may have a sibling
 * UILabel named Label, found in Awake, whose color follows the selection.
 */
using UnityEngine;

public class StaticIndicator : Indicator {
	public UISprite[] indicators;
	public string spriteLocked;
	public string spriteUnlocked;
	public string spriteCurrent;
	public bool hideInactive;
	[HideInInspector]
	public UILabel[] labels;
    [HideInInspector]
    public Color normalColor;
    [HideInInspector]
    public Color selectColor;
    int selectedIndex;
	bool awaked;
    public StaticIndicator()
    {
        normalColor = new Color((float)200 / 255, (float)220 / 255, (float)240 / 255);
        selectColor = Color.black;
    }

	protected void Awake(){
		// Labels are looked up only when the array is missing or its length differs. awaked is set
		// only on that path, so every label coloring below runs only when Awake built the array.
		if(labels==null||labels.Length!=indicators.Length){
			awaked=true;
			labels = new UILabel[indicators.Length];
			for(int i=0;i<indicators.Length;++i){
				var lblParent=indicators[i].transform.parent.FindChild("Label");
				if(lblParent!=null){
					labels[i]=lblParent.GetComponent<UILabel>();
				}
			}

		}
	}
	protected override void Reset ()
	{
		for (int i=0;i<indicators.Length;++i) {
			indicators[i].spriteName=spriteLocked;
			if(awaked&&labels[i]!=null){
				labels[i].color=normalColor;
			}
		}
	}
	protected override void RenderTask (int count)
	{
		int i;
		// A count larger than the array is capped, so 7 slots on 5 sprites unlock all 5.
		if(count>indicators.Length)
			count=indicators.Length;
		for(i=0;i<count;++i){
			indicators[i].spriteName=spriteUnlocked;
			NGUITools.SetActive(indicators[i].gameObject,true);
			if(awaked&&labels[i]!=null){
				labels[i].color=normalColor;
				NGUITools.SetActive(labels[i].gameObject,true);
			}
		}
		if(hideInactive){
			for(;i<indicators.Length;++i){
				indicators[i].spriteName=spriteUnlocked;
				NGUITools.SetActive(indicators[i].gameObject,false);
				if(awaked&&labels[i]!=null){
					labels[i].color=normalColor;
					NGUITools.SetActive(labels[i].gameObject,false);
				}
			}
		}
	}
	public override void setCurrentIndicator (int position)
	{
		// The previous marker is reset to unlocked before the new one is set. position must lie
		// within the indicators array.
		indicators [selectedIndex].spriteName = spriteUnlocked;
		indicators[position].spriteName=spriteCurrent;

		if(awaked&&labels[selectedIndex]!=null)
			labels[selectedIndex].color=normalColor;
		if(awaked&&labels[position]!=null)
			labels[position].color=selectColor;
		selectedIndex = position;
	}
}
