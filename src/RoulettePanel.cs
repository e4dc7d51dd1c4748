using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The roulette window ("RouletteWindow"): its wheels hold the roulette's prizes (GemLottery rows,
/// in id order) and each is spun by its button for the gems of its LotteryPrice row; opened from
/// the red packet prompt it goes on to the ticket exchange at once.
/// </summary>
public class RoulettePanel : Window
{
    /// <summary>
    /// Set by who opens the window to have the exchange shown over it; used once.
    /// </summary>
    public static bool AutoExchanged;

    /// <summary>
    /// The wheels, the button spinning each and the label of its price.
    /// </summary>
    public RoulettePlate[] plates;
    public GameObject[] spins;
    public UILabel[] prices;

    public override void Awake()
    {
        base.Awake();
        for (int i = 0; i < spins.Length; i++)
        {
            RoulettePlate plate = plates[i];
            UIEventListener.Get(spins[i]).onClick += go => Spin(plate);
        }
    }

    /// <summary>
    /// A wheel spins once the last spin stopped and the gems are there.
    /// </summary>
    static void Spin(RoulettePlate plate)
    {
        var price = GameData.instance.GetLotteryPrice((int)plate.type);
        if (ActivityManager.Rolling || price == null || !UserManager.CanBuy(new com.syvanex.data.Price { gem = price.gem }))
            return;
        ActivityManager.GoGemLottery(plate.type);
    }

    protected override IEnumerator RenderTask()
    {
        for (int i = 0; i < plates.Length; i++)
        {
            var ids = new List<int>();
            for (int id = 1; ids.Count < plates[i].machine.cells.Length && GameData.instance.GetGemLottery(id) != null; id++)
                ids.Add(id);
            plates[i].machine.Fill(ids, new List<int>());
            var price = GameData.instance.GetLotteryPrice((int)plates[i].type);
            if (price != null && i < prices.Length)
                prices[i].text = price.gem.ToString();
        }
        if (AutoExchanged)
        {
            AutoExchanged = false;
            DialogMgr.Load("ExchangeDialog");
        }
        yield break;
    }
}
