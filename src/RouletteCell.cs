using UnityEngine;

/// <summary>
/// A cell of a roulette wheel: the prize it holds (a GemLottery row), its light while the wheel
/// passes over it, and whether it was won.
/// </summary>
public class RouletteCell : MonoBehaviour
{
    /// <summary>
    /// A wheel spins: the cells wait for its result.
    /// </summary>
    public static bool Waiting;

    public UISprite icon;
    public UILabel count;
    public GameObject lightOn;

    protected int lotteryid;
    bool flag;

    /// <summary>
    /// The GemLottery row of the prize.
    /// </summary>
    public int LotteryId
    {
        get { return lotteryid; }
    }

    /// <summary>
    /// The cell's prize was won.
    /// </summary>
    public virtual bool Flag
    {
        get { return flag; }
        set
        {
            flag = value;
            FlagCompleted();
        }
    }

    /// <summary>
    /// An item that is a roulette prize (fragments, tickets): shown from its sprite.
    /// </summary>
    public static bool IsRouletteItem(int itemid)
    {
        return GameData.instance.GetItemLottery(itemid) != null;
    }

    public virtual void Fill(int id, bool flag = false)
    {
        lotteryid = id;
        this.flag = flag;
        Refresh();
    }

    public void SetLight(bool on)
    {
        NGUITools.SetActive(lightOn, on);
    }

    /// <summary>
    /// Shows the prize: the item's sprite and how many of it.
    /// </summary>
    protected void Refresh()
    {
        com.syvanex.data.GemLottery lottery = GameData.instance.GetGemLottery(lotteryid);
        com.syvanex.data.Item item = lottery != null ? GameData.instance.getItem(lottery.item) : null;
        icon.spriteName = item != null ? item.spriteName : string.Empty;
        count.text = lottery != null && lottery.itemNum > 1 ? "x" + lottery.itemNum : string.Empty;
    }

    /// <summary>
    /// A won cell no longer lights up.
    /// </summary>
    protected void FlagCompleted()
    {
        if (Flag)
            SetLight(false);
    }
}
