/// <summary>
/// Concept text ids of the currency names.
/// </summary>
public static class ConceptIndex
{
    public const int Gold = 1;
    public const int Honor = GameData.TYPE_CURRENCY_HONOR;
    public const int Exp = 4;
}
