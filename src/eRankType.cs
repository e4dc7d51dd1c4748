/// <summary>
/// The kinds of qualifying team RankManager.Create starts: a qualifying match, a team match and a
/// quick match against bots.
/// </summary>
public static class eRankType
{
    public const int Qualifying = 0;
    public const int Match = 1;
    public const int AI = 2;
}
