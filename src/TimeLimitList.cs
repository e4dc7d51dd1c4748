/// <summary>
/// List view whose rows are wrapped item ids of expiring items.
/// </summary>
public class TimeLimitList : ListComponent<IntWraper>
{
}
