using com.syvanex.equip;

/// <summary>
/// The equip slots (Item.equipPos) the lobby checks by name.
/// </summary>
public static class EquipPosition
{
    public const int Grenade = Equip.POS_GRENADE;
    public const int Melee = Equip.POS_KNIFE;
}
