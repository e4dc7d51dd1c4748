/*
 * Fills one carousel page's pack slots with the gifts of a tab and reports a selected pack to the
 * parent PackPanel, both after rendering and when a slot is clicked. Render places the tab's gifts
 * into the slots in list order and blanks any leftover slots. It then preselects the slot whose
 * gift matches PackPanel.SelectedGiftId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// Render each page of package carousel.
/// </summary>
public class GiftCarouselItem : MonoBehaviour
{
    public GiftCarouselItemPack[] packs;
    private PackPanel packPanel;

    public void Awake()
    {
        // Looked up once here; both click handling and Render depend on it.
        packPanel = NGUITools.FindInParents<PackPanel>(gameObject);

        foreach (var pack in packs)
        {
            UIEventListener.Get(pack.gameObject).onClick += OnPackSelected;
        }
    }

    void OnPackSelected(GameObject go)
    {
        GiftCarouselItemPack pack = go.GetComponent<GiftCarouselItemPack>();
        if (pack != null && pack.gift != null)
        {
            packPanel.SelectPack(go, pack.gift.giftLevel);
        }
    }

    public IEnumerator Render(int tab)
    {
        int selectIndex = 0;
        int position = 0;

        // Tabs are zero-based but gift types are one-based, so tab 0 asks for type 1; PackPanel
        // sets SelectedTab to gift.type - 1 for the same mapping.
        LinkedList<Gift> gifts = GameData.instance.GetGifts(tab + 1);
        if (gifts != null)
        {
            foreach (var gift in gifts)
            {
                if (gift.giftLevel == PackPanel.SelectedGiftId)
                {
                    selectIndex = position;
                }
                // Gifts take slots in list order, so a tab must not hold more gifts than there are
                // packs.
                packs[position++].Render(gift);
            }
        }

        while (position < packs.Length)
        {
            packs[position].Render(null); ++position;
        }

        // If no gift matched, selectIndex stays 0 and the first slot is selected when it holds a
        // gift; an empty tab selects nothing.
        if (packs.Length > selectIndex && packs[selectIndex].gift != null)
        {
            packPanel.SelectPack(packs[selectIndex].gameObject, packs[selectIndex].gift.giftLevel);
        }

        yield break;
    }
}
