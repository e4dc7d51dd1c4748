using com.syvanex.user;

/// <summary>
/// The user's standing in the shooting range as the game server answered the last run: best score,
/// reward tiers reached and the next goal.
/// </summary>
public static class RangeLevelData
{
    public static ScRangeResult Reward = new ScRangeResult();

    public static void RangeResult(ScRangeResult result)
    {
        Reward = result;
        ClientManager.RangeResult();
    }
}
