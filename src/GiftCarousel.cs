/*
 * Ties a carousel of gift pages to the pack panel's selected tab. Render sizes the carousel to the
 * gift type count, moves the carousel and its indicator to the stored tab, then renders that slot.
 * When the carousel settles on a new position, the tab is updated and that slot is rendered. The
 * prev and next buttons are optional and swipe the carousel.
 */
using UnityEngine;
using System.Collections;

public class GiftCarousel : MonoBehaviour {
	
	public DynamicListCarousel carousel;
	public PackPanel packPanel;


	GiftCarouselItem activeSlot;
	
	public GameObject prev;
	public GameObject next;
	
	public void Awake(){
		carousel.onActivePosition += onActivePosition;
		if (prev != null){
			UIEventListener.Get(prev).onClick += onPrev;
		}
		if (next != null){
			UIEventListener.Get(next).onClick += onNext;
		}
	}
	
	void onPrev(GameObject go){
		carousel.Swipe(false);
	}

	void onNext(GameObject go){
		carousel.Swipe(true);
	}

	public IEnumerator Render(){
		carousel.SetItemCount(GameData.instance.GiftTypeCount);
		carousel.indicator.setCurrentIndicator(PackPanel.SelectedTab);
		carousel.SetActivePosition(PackPanel.SelectedTab, false);
		yield return StartCoroutine(RenderGift(carousel.current, PackPanel.SelectedTab));
	}
	
	void onActivePosition(GameObject previous, GameObject selectedItem, int position){
		PackPanel.SelectedTab = position;
		StartCoroutine(RenderGift(selectedItem, position));
	}
	
	/// <summary>
	/// activeSlot is replaced before rendering, so it refers to the slot most recently asked to
	/// render.
	/// </summary>
	IEnumerator RenderGift(GameObject selectedItem, int position){
		activeSlot = selectedItem.GetComponent<GiftCarouselItem>();
		yield return StartCoroutine(activeSlot.Render(position));
	}
}
