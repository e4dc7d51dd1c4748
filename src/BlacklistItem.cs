/*
 * Renders one blacklist row from a FriendStatus by setting the name, then loading the rank icon
 * through the current window's loader and assigning it. Disabling clears the texture.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class BlacklistItem : BaseListItem<FriendStatus>{
    public UILabel playerName;
    public UITexture rank;

    protected override IEnumerator RenderTask () {
        playerName.text = data.property.name;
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
