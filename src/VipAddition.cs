using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// What VIP chips (gift packs) add up to: how many, and the gold and experience bonuses (in
/// percent) of the VIP levels they belong to.
/// </summary>
public class VipAddition
{
    public int vips;
    public int golds;
    public int exps;

    /// <summary>
    /// The bonuses of the first count chips of the list.
    /// </summary>
    public static VipAddition From(List<int> gifts, int count)
    {
        VipAddition addition = new VipAddition();
        for (int i = 0; i < count && i < gifts.Count; i++)
        {
            Gift gift = GameData.instance.GetGift(gifts[i]);
            VIP vip = gift != null ? GameData.instance.GetVip(gift.vip) : null;
            if (vip == null)
                continue;
            addition.vips++;
            addition.golds += vip.gold;
            addition.exps += vip.exp;
        }
        return addition;
    }
}
