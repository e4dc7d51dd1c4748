/// <summary>
/// Plain holder pairing a public integer id with a version number.
/// </summary>
public class ItemIdVersion
{
	public int id;
	public int version;
}
