/*
 * Renders one PraiseData row: the sender's name, the praise time and their rank icon, which is
 * loaded through the current window's loader. Clicking the row calls ViewManager.View with the
 * sender's fromid.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
  
public class CheerListItem : BaseListItem<PraiseData>{
    public UITexture rank;
    public UILabel playerName;
    public UILabel time;

    public override void Awake () {
        base.Awake();
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    protected override IEnumerator RenderTask () {
        playerName.text = data.praiseInfo.basicinfo.name;
        // hh is the 12-hour clock with no AM/PM marker, so 14:05 shows as 02:05.
        time.text = data.time.ToString ("yy/MM/dd hh:mm");
        string rankPath = CsRankMgr.instance.getRankIconPath(data.praiseInfo.basicinfo.rank);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(rankPath, true);
        Texture2D rankTexture = AssetLoader.getResource<Texture2D>(rankPath);
        rank.mainTexture = rankTexture;
    }

    private void OnClicked (GameObject go) {
        ViewManager.View(data.praiseInfo.fromid);
    }

    public void OnDisable () {
        rank.mainTexture = null;
    }
}
