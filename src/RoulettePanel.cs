using System.Collections;

/// <summary>
/// The roulette window ("RouletteWindow"); opened from the red packet prompt it goes on to the
/// ticket exchange at once.
/// </summary>
public class RoulettePanel : Window
{
    /// <summary>
    /// Set by who opens the window to have the exchange shown over it; used once.
    /// </summary>
    public static bool AutoExchanged;

    protected override IEnumerator RenderTask()
    {
        if (AutoExchanged)
        {
            AutoExchanged = false;
            DialogMgr.Load("ExchangeDialog");
        }
        yield break;
    }
}
