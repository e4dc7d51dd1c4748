/*
 * Renders one friend row. Name, medal count and the optional VIP level are set first. The rank
 * icon and then the player logo are loaded one after the other through the current window's
 * loader. Finally a status label is chosen from fightType and online. Disabling clears both
 * textures.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;
  
public class FriendListItem : BaseListItem<FriendStatus>{
    public UILabel playerName;
    public MedalStatics medalGroup;
    public UILabel status;
    public UITexture rank;
    public UITexture logo;

    // VIP level
    public VipLevel viplevel;

    public void OnDisable () {
        rank.mainTexture = null;
        logo.mainTexture = null;
    }

    protected override IEnumerator RenderTask () {
        playerName.text = data.property.name;
        medalGroup.SetCount(UserManager.GetMetalCount(data.property.medals));

        //VipLevel
        if (viplevel != null) {
            viplevel.SetLevel(data.property.vipstatus, false, false);
        }

        var loader = WindowMgr.current.loader;
        string rankPath = CsRankMgr.instance.getRankIconPath(data.property.rank);
        yield return loader.Load(rankPath, true);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(rankPath);
        string logoPath = CsUserLogoMgr.instance.GetIconPath(data.property.iconid);
        yield return loader.Load(logoPath, true);
        logo.mainTexture = AssetLoader.getResource<Texture2D>(logoPath);
        bool useConcept = false;
        int textId;
        // fightType 1, 2 and 5 choose fixed texts, and 5 reads from the concept pool. Any other
        // value falls back to the online or offline text, e.g. fightType 0 with online true uses
        // id 107.
        switch (data.fightType) {
            case 2:
                textId = 72;
                break;
            case 1:
                textId = 71;
                break;
            case 5:
                useConcept = true;
                textId = 76;
                break;
            default:
                textId = data.online ? 107 : 108;
                break;
        }
        status.text = useConcept ? TextPool.GetConcept(textId) : TextPool.Get(textId);
    }
}
