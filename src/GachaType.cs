/// <summary>
/// The three gacha pools: the common draw paid in honor, the advanced draw paid in gems, and the
/// big (VIP) draw.
/// </summary>
public enum GachaType
{
    Low,
    Mid,
    High
}
