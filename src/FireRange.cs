/// <summary>
/// The tally of a shooting-range run: score, targets broken, shots and hits, frenzies.
/// </summary>
public static class FireRange
{
    public static int score;
    public static int breaks;
    public static int shots;
    public static int hits;
    public static int crazes;

    /// <summary>
    /// The run's score as the result shows it.
    /// </summary>
    public static int Score
    {
        get { return score; }
    }

    /// <summary>
    /// Shots that hit a target, in percent, e.g. "75%".
    /// </summary>
    public static string hitRate
    {
        get { return (shots > 0 ? hits * 100 / shots : 0) + "%"; }
    }

    /// <summary>
    /// A new run starts.
    /// </summary>
    public static void Reset()
    {
        score = breaks = shots = hits = crazes = 0;
    }

    /// <summary>
    /// The run's result was shown: the tally is put away, so a later reconnect to the game server
    /// does not report the run again.
    /// </summary>
    public static void Backup()
    {
        Reset();
    }
}
