/// <summary>
/// One recharge or honor exchange rate: what is paid, what is got, the gift on top, and how the
/// offer is marked (hot 1 = hot sale, 2 = gift; off = percent off).
/// </summary>
public class RechargeInfo
{
    public int payValue;
    public int destValue;
    public int destGift;
    public int hot;
    public int off;
}
