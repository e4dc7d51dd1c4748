using com.syvanex.shop;

/// <summary>
/// The legend chips: held to research the legend weapons; each new chip is told to the player, but
/// not while a roulette spins (PopAuto off): it is told once the wheel stops.
/// </summary>
public static class PromoteLegend
{
    /// <summary>
    /// Text telling the chips got and held.
    /// </summary>
    const int TextChips = 5160;

    static bool popAuto = true;
    static bool synced;
    static int pending;

    public static int ChipNum { get; private set; }

    public static bool PopAuto
    {
        get { return popAuto; }
        set
        {
            popAuto = value;
            if (popAuto && pending > 0)
                Pop();
        }
    }

    /// <summary>
    /// The first sync after login only tells the count.
    /// </summary>
    public static void Sync(ScLegendCardSync sync)
    {
        if (synced && sync.cardnum > ChipNum)
            pending += sync.cardnum - ChipNum;
        ChipNum = sync.cardnum;
        synced = true;
        if (popAuto && pending > 0)
            Pop();
    }

    static void Pop()
    {
        Callboard.Show(TextChips, pending, ChipNum);
        pending = 0;
    }
}
