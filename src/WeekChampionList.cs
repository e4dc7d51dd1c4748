/// <summary>
/// List of week champions; each row has a name, a clan, a score and a time.
/// </summary>
public class WeekChampionList : ListComponent<WeekChampionData>
{
}

public class WeekChampionData
{
    public int roleid;
    public string name;
    public string clan;
    public int score;
    public int time;
}
