/// <summary>
/// Plain holder pairing a medal id with a count, with no behaviour.
/// </summary>
public class MedalData
{
    public int id;
    public int count;
}
