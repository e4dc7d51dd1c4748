/*
 * Tests a shop record: each check holds when its amount is positive, or for VIP when the flag is
 * set; several can hold at once.
 */
using UnityEngine;

public class ItemHelper
{
    public static bool isBloodGem(com.syvanex.data.Shop shop)
    {
        return shop.bloodGem > 0;
    }

    public static bool isGem(com.syvanex.data.Shop shop)
    {
        return shop.gem > 0;
    }
    public static bool isVirtual(com.syvanex.data.Shop shop) 
    {
        return shop.gold > 0;
    }
    public static bool isVIP(com.syvanex.data.Shop shop)
    {
        return shop.vip;
    }
}
