/*
 * Fills one week-champion row from its data, converting the time with CalendarUtil.timeToServer
 * and showing it as year.month.day; no assets are loaded.
 */
using System.Collections;
using UnityEngine;

public class WeekChampionListItem : BaseListItem<WeekChampionData>
{
    public UILabel Name;
    public UILabel Clan;
    public UILabel Score;
    public UILabel Time;

    protected override IEnumerator RenderTask()
    {
        Name.text = data.name;
        Clan.text = data.clan;
        Score.text = data.score.ToString();

        System.DateTime dateTime = CalendarUtil.timeToServer(data.time);
        Time.text = dateTime.ToString("yyyy.MM.dd");

        yield break;
    }
}
