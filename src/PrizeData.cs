/// <summary>
/// Plain holder pairing an item id with an amount, both set by the constructor.
/// </summary>
public class PrizeData {
    public int itemid;
    public int amount;

    public PrizeData(int itemid, int amount) {
        this.itemid = itemid;
        this.amount = amount;
    }
}
