/*
 * Renders one rank tier, marks the user's own rank with currentLevel and loads the tier's icon.
 * Disabling clears the icon and hides the marker.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;
  
public class RankListItem : BaseListItem<Rank>{
    public UILabel rankName;
    public UITexture icon;
    public GameObject currentLevel;

    public void OnDisable () {
        icon.mainTexture = null;
        currentLevel.SetActive(false);
    }

    protected override IEnumerator RenderTask () {
        rankName.text = data.rankName;
        int myRankId = UserManager.userInfo.pro.rank;
        currentLevel.SetActive(myRankId == data.id);
        string rankPath = CsRankMgr.instance.getRankIconPath(data.id);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(rankPath, true);
        Texture2D rankTexture = AssetLoader.getResource<Texture2D>(rankPath);
        if (icon != null) {
            icon.mainTexture = rankTexture;
            // Ranks with an id above the user's own are greyed. With user rank 3, ids 4 and up are
            // gray and ids 1 to 3 are white.
            icon.color = data.id > myRankId ? Color.gray : Color.white;
        }
    }
}
