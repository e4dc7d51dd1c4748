/// <summary>
/// An energy bar update: the value of valuemax; mode 1 moves the bar at once, mode 0 after a pause;
/// force sets it without animation.
/// </summary>
public struct Energy
{
    public int value;
    public int valuemax;
    public int mode;
    public bool force;

    public Energy(int value, int valuemax, int mode, bool force)
    {
        this.value = value;
        this.valuemax = valuemax;
        this.mode = mode;
        this.force = force;
    }
}
