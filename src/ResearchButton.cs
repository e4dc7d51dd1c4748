/*
 * Shows a research button as enabled or greyed out, based on the researcher for its level. When
 * that researcher is active by default, SetState returns at once, so state keeps its initial false
 * value and the collider, button and colours are left unchanged.
 */
using com.syvanex.data;
using UnityEngine;

public class ResearchButton : MonoBehaviour
{
	private bool state;
	public int level;
	private BoxCollider boxCollider;
	public Color disableColor = Color.gray;
	private UIButton button;
	private UISprite[] sprites;
	private Researcher researcher;

	[HideInInspector]
	public ResearchWindow researchWindow;

	float lastResearchTime;

	public void Awake(){
		sprites = GetComponentsInChildren<UISprite> (true);
	    button = GetComponent<UIButton>();
		boxCollider = GetComponent<BoxCollider> ();
		researcher = ResearchData.GetResearcher (level);
		SetState (researcher.defaultActived);
		UIEventListener.Get (gameObject).onClick += onResearch;
	}

	public void SetState(bool actived){
		if (researcher.defaultActived) {
			return;
		}
		state = actived;
		boxCollider.enabled = state;
		button.enabled = state;
		foreach (var item in sprites) {
				// Disabled buttons tint every child sprite, including inactive ones, with
				// disableColor.
				item.color = state ? Color.white : disableColor;
		}
	}

	void onResearch(GameObject sender){
	}

	public bool IsActive(){
		// True only when the component is enabled and the last accepted state was active.
		return enabled&& state;
	}
}
