/// <summary>
/// List of daily champions, one row per DayChampionData.
/// </summary>
public class DayChampionList : ListComponent<DayChampionData>
{
}

public class DayChampionData
{
    public int roleid;
    public com.syvanex.user.Property property;
}
