/*
 * Fills one carousel page with part slots in two passes: first every used slot gets its data, is
 * rendered and is activated at once, then each slot's icon is loaded and its tween played in turn,
 * with a 0.05 second gap between slots. Slots past the end of the id list are not activated by
 * Render; OnDisable hides all slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PartsCarouselItem : MonoBehaviour
{
	public PartItemSolt[] itemSlots;

	public  IEnumerator Render (int[] partIds, int startIndex)
	{
		int index = startIndex;
		int end = Math.Min (partIds .Length,startIndex + itemSlots.Length);
		int slot = 0;
		while (index < end) {
			var item = itemSlots [slot];
			item.SetDataSource (partIds [index]);
			item.Render ();
			NGUITools.SetActive (item.gameObject, true);
			index++;
			slot++;
		}

		index = startIndex;
		end = Math.Min (partIds.Length, startIndex + itemSlots.Length);
		slot = 0;
		while (index < end) {
			var item = itemSlots [slot];
			yield return StartCoroutine (item.PostRender ());
			yield return new WaitForSeconds (0.05f);
			index++;
			slot++;
		}
	}


	public void OnDisable(){
		for (int i = 0, count = itemSlots.Length; i < count; ++i) {
			itemSlots [i].gameObject.SetActive (false);
		}
	}
}
