/// <summary>
/// The kinds of shop filter controls a FilterPanel can show.
/// </summary>
public enum Filter
{
    Weapon,
    Armor,
    Greande,
    Goods,
    Currency
}
