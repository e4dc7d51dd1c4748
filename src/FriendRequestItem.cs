/*
 * Renders one friend request as a name and a rank icon, loading the icon through the current
 * window's loader before assigning it. Disabling drops the texture reference.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;
  
public class FriendRequestItem : BaseListItem<FriendStatus> {
    public UILabel playerName;
    public UITexture rank;

    protected override IEnumerator RenderTask () {
        Property pro = data.property;
        playerName.text = pro.name;
        string rankPath = CsRankMgr.instance.getRankIconPath(data.property.rank);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(rankPath, true);
        Texture2D rankTexture = AssetLoader.getResource<Texture2D>(rankPath);
        rank.mainTexture = rankTexture;
    }

    public void OnDisable () {
        rank.mainTexture = null;
    }
}
