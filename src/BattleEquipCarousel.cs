/*
 * Shows equipment sets in a standalone carousel and mirrors the picked set into a
 * BattleEquipDetail panel. Render lists two sets per page and jumps to page 0. Each page
 * activation starts filling its slots and picks the left slot. A pick highlights the slot, shows
 * the set's scores in the detail panel and reports the set index through GameUIFacade.onPickEquip.
 */
using UnityEngine;

public class BattleEquipCarousel : MonoBehaviour
{
    private DynamicListCarousel mCarousel;
    public BattleEquipDetail equipDetail;

    private BattleEquipItemSlot curItemSlot;

    // Use this for initialization
    public void Start()
    {
        mCarousel = GetComponent<DynamicListCarousel>();
        mCarousel.onActivePosition += onActivePosition;

        // 装備ボタン配置
        foreach (GameObject item in mCarousel.items)
        {
            BattleEquipCarouselItem equipItem = item.GetComponent<BattleEquipCarouselItem>();
            foreach (BattleEquipItemSlot slot in equipItem.itemSlot)
            {
                UIEventListener.Get(slot.gameObject).onClick += onEquipPick;
            }
        }
    }

    public void Render()
    {
        mCarousel.SetItemCount((EquipManager.EquipCount + 1) / 2);
        mCarousel.SetActivePosition(0, true);
    }

    // 装备统计面板将武器同步到一个武器面板上
    private void onActivePosition(GameObject previous, GameObject selectedItem, int position)
    {
        BattleEquipCarouselItem item = selectedItem.GetComponent<BattleEquipCarouselItem>();
        // The fill is started but not awaited. The left slot's tab is still set before the pick
        // below, because slot Render assigns tab before its first yield.
        StartCoroutine(item.Render(position));

        onEquipPick(item.itemSlot[0].gameObject);
    }

    // 装備選択
    public void onEquipPick(GameObject sender)
    {
        BattleEquipItemSlot slot = sender.GetComponent<BattleEquipItemSlot>();
        // A repeated pick re-asserts the highlight, since highlighting another slot anywhere turns
        // this one off through the shared highlight record.
        if (curItemSlot == slot)
        {
            curItemSlot.ActiveHighlight(true);
            return;
        }

        if (curItemSlot != null)
        {
            curItemSlot.ActiveHighlight(false);
        }
        curItemSlot = slot;
        curItemSlot.ActiveHighlight(true);

        // A hidden slot (tab -1) still takes the highlight but shows no detail and reports
        // nothing.
        if (slot.tab < 0)
        {
            return;
        }
        equipDetail.Render(slot.tab);

        if (GameUIFacade.onPickEquip != null)
        {
            GameUIFacade.onPickEquip(slot.tab);
        }
    }
}
