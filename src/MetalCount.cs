/// <summary>
/// A player's medals counted by class: gold, silver and bronze ("tong").
/// </summary>
public class MetalCount
{
    public int gold;
    public int silver;
    public int tong;
}
