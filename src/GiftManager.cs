using System.Collections.Generic;
using com.syvanex.shop;

/// <summary>
/// Presents: how many gifts the role may still give today and the results of giving, and the
/// presents other players gave the role, waiting to be received.
/// </summary>
public static class GiftManager
{
    /// <summary>
    /// Texts told when a gift was given (5240 + ScGiveItem result) and when one arrived.
    /// </summary>
    const int TextGive = 5240;
    const int TextPresentGot = 5245;

    static int giveTimes;

    /// <summary>
    /// The presents waiting for the role.
    /// </summary>
    public static readonly List<PresentInfo> presents = new List<PresentInfo>();

    /// <summary>
    /// The role may still give a gift today.
    /// </summary>
    public static bool HasPresent()
    {
        return giveTimes > 0;
    }

    public static void Response(ScGiveTimesSync sync)
    {
        giveTimes = sync.times;
    }

    public static void Response(ScGiveItem give)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(give.itemid);
        Callboard.Show(TextGive + give.result, give.rolename, item != null ? item.name : string.Empty);
    }

    public static void Response(ScPresentList list)
    {
        presents.Clear();
        presents.AddRange(list.presents);
    }

    /// <summary>
    /// A player gave the role a present.
    /// </summary>
    public static void Response(ScGetItemPresent present)
    {
        presents.Add(present.present);
        com.syvanex.data.Item item = GameData.instance.getItem(present.present.itemid);
        Callboard.Show(TextPresentGot, present.present.givername, item != null ? item.name : string.Empty);
    }

    /// <summary>
    /// A present was received into the package.
    /// </summary>
    public static void Response(ScReceivePresent receive)
    {
        if (receive.result == ScReceivePresent.SUCCESS)
            presents.RemoveAll(p => p.presentid == receive.presentid);
    }
}
