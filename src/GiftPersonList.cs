/// <summary>
/// Typed list component for GiftPersonData rows; it adds no members of its own.
/// </summary>
public class GiftPersonList : ListComponent<GiftPersonData>
{
}
