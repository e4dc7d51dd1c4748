/// <summary>
/// One dispatch of EventManager, carrying the value sent with it.
/// </summary>
public class GameEvent
{
    public readonly object data;

    public GameEvent(object data)
    {
        this.data = data;
    }
}
