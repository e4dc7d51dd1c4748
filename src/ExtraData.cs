/// <summary>
/// The hero's purse in the match in progress: money, blood gems and energy as the server last
/// reported them.
/// </summary>
public static class ExtraData
{
    public static int money;
    public static int diamond;
    /// <summary>
    /// At DataPool.MaxEnergy a kill drops blood gems.
    /// </summary>
    public static int power;

    public static void Reset()
    {
        money = diamond = power = 0;
    }
}
