/// <summary>
/// Card table ids: the month card and the week card.
/// </summary>
public enum CardKind
{
    kMonth = 1,
    kWeek = 2
}
