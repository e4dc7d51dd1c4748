/*
 * Splits a list of part ids into pages of 12 and renders the page the carousel lands on,
 * remembering it in Strengthener.currentPage so the same page is reopened next time.
 */
using UnityEngine;


public class PartsCarousel : MonoBehaviour
{
	DynamicListCarousel mCarousel;
	int[] partIds;
	public void Awake ()
	{
		mCarousel = NGUITools.GetInChild<DynamicListCarousel> (gameObject);
		mCarousel.onActivePosition += onActivePosition;
	}

	public void Render (int[] partIds)
	{
		((StaticIndicator)mCarousel.indicator).hideInactive = true;
		// Ceiling division into pages of 12, e.g. 25 ids give (25 + 11) / 12 = 3 pages.
		mCarousel.SetItemCount ((partIds.Length + 12 - 1) / 12);
		this.partIds = partIds;
		mCarousel.SetActivePosition (Strengthener.currentPage, true);
	}

	void onActivePosition (GameObject previous, GameObject selectedItem, int position)
	{
		Strengthener.currentPage = position;
		var item = selectedItem.GetComponent<PartsCarouselItem> ();
		item.StartCoroutine (item.Render (partIds, position * 12));
	}
}
