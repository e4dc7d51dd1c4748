/// <summary>
/// The daily limits of the rewards of winning: the first wins rewarded with honor (more with a
/// week card), and the honor that can be picked up in fights (more with the month card). The
/// modals tell the player when a win was rewarded and when the honor cap is reached.
/// </summary>
public static class LimitData
{
    /// <summary>
    /// The week cards' ids, and the wins a day each rewards.
    /// </summary>
    const int WeekCardA = 2;
    const int WeekCardB = 3;
    public const int NumInWeekCardA = 10;
    public const int NumInWeekCardB = 20;

    /// <summary>
    /// Honor that can be picked up a day, without and with the month card.
    /// </summary>
    const int HonorCap = 300;
    const int HonorCapMonthCard = 3000;

    /// <summary>
    /// Wins rewarded today, and whether that changed since the win modal last showed it.
    /// </summary>
    public static int numOneDay;
    public static bool numChanged;

    /// <summary>
    /// Honor picked up today, and whether the cap was told already.
    /// </summary>
    public static int honorToday;
    public static bool honorPrompted;

    public static int HonorInWeekCardA
    {
        get { return GameData.instance.GetCard(WeekCardA).winAddHonor; }
    }

    public static int HonorInWeekCardB
    {
        get { return GameData.instance.GetCard(WeekCardB).winAddHonor; }
    }

    public static int HonorUpper
    {
        get { return ActivityManager.leftMonthCardTime() > 0 ? HonorCapMonthCard : HonorCap; }
    }

    /// <summary>
    /// A first win was rewarded: the win modal tells it.
    /// </summary>
    public static void SynFirstWin(int times)
    {
        if (times == numOneDay)
            return;
        numOneDay = times;
        numChanged = true;
        ModalMgr.Queue("WinReward");
    }

    /// <summary>
    /// The honor picked up today; the cap is told once.
    /// </summary>
    public static void SyncHonor(int count)
    {
        honorToday = count;
        if (count < HonorUpper || honorPrompted)
            return;
        honorPrompted = true;
        ModalMgr.Queue("HonorLimit");
    }
}
