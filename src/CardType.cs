/// <summary>
/// The card ids WeekCardWindow shows: the month card (for ever renewed) and week card B.
/// </summary>
public enum CardType
{
    ForEver = 1,
    WeekB = 3
}
