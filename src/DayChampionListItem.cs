/*
 * Fills one day-champion row: the name, VIP level, "LV." rank text and medal count are set at once
 * from the property record, and then the avatar and rank icons are loaded one after the other
 * through the current window's loader before being assigned.
 */
using System.Collections;
using UnityEngine;

public class DayChampionListItem : BaseListItem<DayChampionData>
{
    public UITexture Head;
    public UITexture Rank;
    public UILabel Level;
    public UILabel Name;
    public VipLevel Vip;
    public MedalStatics Medals;

    protected override IEnumerator RenderTask()
    {
        Name.text = data.property.name;
        Vip.SetLevel(data.property.vipstatus, false, false);
        Level.text = string.Format("LV.{0}", data.property.rank);
        Medals.SetCount(UserManager.GetMetalCount(data.property.medals));

        AssetLoader loader = WindowMgr.current.loader;

        var path = CsUserLogoMgr.instance.GetIconPath(data.property.iconid);
        yield return loader.Load(path);
        Head.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsRankMgr.instance.getRankIconPath(data.property.rank);
        yield return loader.Load(path);
        Rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    /// <summary>
    /// Drops both texture references when the row is disabled.
    /// </summary>
    protected void OnDisable()
    {
        Head.mainTexture = null;
        Rank.mainTexture = null;
    }
}
