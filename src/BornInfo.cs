using client.data;

/// <summary>
/// A spawn waiting in Level's queue: whose, in first person (the hero) or not, and whether the
/// match is online.
/// </summary>
public class BornInfo
{
    public int roleid;
    public bool fps;
    public PlayerData data;
    public bool online;
}
