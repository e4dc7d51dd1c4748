/// <summary>
/// Plain holder pairing a medal id with a count, with no behaviour.
/// </summary>
public class MedalItemData
{
    public int medalId;
    public int count;
}
