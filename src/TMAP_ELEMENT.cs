/// <summary>
/// The states of a map (Map.status): a test map, one open to choose, one of the random pool.
/// </summary>
public enum TMAP_ELEMENT
{
    TEST,
    OPEN,
    RANDOM
}
