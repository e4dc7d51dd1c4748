/*
 * Fills one carousel page of two equipment-set slots in turn: page n shows sets 2n and 2n+1. When
 * set 2n+1 does not exist, the right slot's collider is disabled and only the left slot is
 * rendered.
 */
using System.Collections;
using UnityEngine;

public class BattleEquipCarouselItem : MonoBehaviour
{
    public BattleEquipItemSlot[] itemSlot;

    public IEnumerator Render(int page)
    {
        int tabID = page * 2;
        if (EquipManager.EquipCount > tabID + 1)
        {
            itemSlot[1].collider.enabled = true;
            yield return StartCoroutine(itemSlot[0].Render(tabID));
            yield return StartCoroutine(itemSlot[1].Render(tabID + 1));
        } else
        {
            itemSlot[1].collider.enabled = false;
            yield return StartCoroutine(itemSlot[0].Render(tabID));
            yield break;
        }
    }
}
