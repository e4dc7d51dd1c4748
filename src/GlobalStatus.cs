/// <summary>
/// Main UI states other screens check.
/// </summary>
public static class GlobalStatus
{
    /// <summary>
    /// The reward dialog of a fight is shown.
    /// </summary>
    public static bool rewarding;
}
