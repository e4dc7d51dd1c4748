/// <summary>
/// What the player is picking equipment for: the loadout tab of EquipWindow and the equip group the
/// depot or shop opens on.
/// </summary>
public class CurrentPicker
{
    public static readonly CurrentPicker instance = new CurrentPicker();

    public int tab;
    public int equipGroup;
}
