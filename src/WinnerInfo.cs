using com.syvanex.data;

/// <summary>
/// The text telling a roulette win.
/// </summary>
public static class WinnerInfo
{
    /// <summary>
    /// Texts of a win of gems from the cash pool and of an item, told to the winner or about him.
    /// </summary>
    const int TextYouWonGems = 5095;
    const int TextYouWonItem = 5096;
    const int TextWonGems = 5097;
    const int TextWonItem = 5098;

    /// <summary>
    /// The text of winning the prize of a GemLottery row; value is the gems the cash pool gave.
    /// self tells it to the winner; itemsApart leaves item prizes out (empty text), as they are
    /// shown on their own.
    /// </summary>
    public static string From(int lotteryid, int value, bool self, bool itemsApart)
    {
        GemLottery lottery = GameData.instance.GetGemLottery(lotteryid);
        if (lottery == null)
            return string.Empty;
        if (lottery.itemNum > 0)
        {
            if (itemsApart)
                return string.Empty;
            Item item = GameData.instance.getItem(lottery.item);
            return TextPool.Get(self ? TextYouWonItem : TextWonItem, item != null ? item.name : string.Empty, lottery.itemNum);
        }
        return TextPool.Get(self ? TextYouWonGems : TextWonGems, value);
    }
}
