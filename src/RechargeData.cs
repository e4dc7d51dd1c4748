using System;

/// <summary>
/// The role's recharge state as the server syncs it: its VIP level and the cash it recharged, the
/// recharge discount and the gems bought.
/// </summary>
public static class RechargeData
{
    /// <summary>
    /// The role's VIP level, the one it had before the last change, and the cash recharged in all.
    /// </summary>
    public static int vipLevelCurrent;
    public static int vipLevelPrevious;
    public static int accumulateValue;

    static bool vipSynced;

    public static event Action VipCashChanged;

    /// <summary>
    /// All gems the role ever recharged; ScGemCashSync sets it.
    /// </summary>
    public static int cashgemall;

    /// <summary>
    /// The recharge discount: 1 while it runs, 0 while it is announced for later, -1 while the
    /// server has announced none.
    /// </summary>
    public static int DiscountStatus { get; private set; } = -1;

    public static event Action DiscountChanged;

    /// <summary>
    /// Seconds left of the day the discount is announced for; the discount runs by the day.
    /// </summary>
    public static int DiscountRemainTime
    {
        get { return (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds; }
    }

    /// <summary>
    /// The level after the current one; the current one at the top.
    /// </summary>
    public static int vipLevelNext
    {
        get { return GameData.instance.GetVip(vipLevelCurrent + 1) != null ? vipLevelCurrent + 1 : vipLevelCurrent; }
    }

    /// <summary>
    /// A level reached after login is shown by its dialog.
    /// </summary>
    public static void Sync(int viplevel, int cashall)
    {
        vipLevelPrevious = vipLevelCurrent;
        vipLevelCurrent = viplevel;
        accumulateValue = cashall;
        if (VipCashChanged != null) VipCashChanged();
        if (vipSynced && viplevel > vipLevelPrevious)
            DialogMgr.queueDialog("VipLevelUp");
        vipSynced = true;
    }

    public static void Response(com.syvanex.shop.ScCashDiscountStatus status)
    {
        DiscountStatus = status.discount;
        if (DiscountChanged != null) DiscountChanged();
    }
}
