/*
 * Renders one row of the person list from its GiftPersonData. After a one-frame wait it fills the
 * name, level, status and VIP level. It then loads the head icon and the rank icon one after the
 * other, assigning each texture only after its load completes.
 */
using System.Collections;
using UnityEngine;

public class GiftPersonItem : BaseListItem<GiftPersonData>
{
    public UISprite gender;
    public UILabel playerName;
    public UITexture head;
    public UITexture rank;
    public UILabel rankLevel;
    public UILabel status;
    public VipLevel vipLevel;

    protected override IEnumerator RenderTask()
    {
        yield return 0;

        playerName.text = data.prop.name;
        rankLevel.text = string.Format("LV{0}", data.prop.rank);
        status.text = data.State;
        vipLevel.SetLevel(data.prop.vipstatus, false, false);

        string path = CsUserLogoMgr.instance.GetIconPath(data.prop.iconid);
        yield return WindowMgr.current.loader.Load(path, true);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsRankMgr.instance.getRankIconPath(data.prop.rank);
        yield return WindowMgr.current.loader.Load(path, true);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
