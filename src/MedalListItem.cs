/*
 * Renders one medal with the user's count of it and its icon, and greys the icon when the user has
 * none.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;
using System.Globalization;


public class MedalListItem : BaseListItem<Medal> {
    public UITexture medal;
    public UILabel count;
    [HideInInspector]
    public int medalId;

    public void OnDisable () {
        medal.mainTexture = null;
    }

    protected override IEnumerator RenderTask () {
        int medalCount;
        // TryGetValue leaves medalCount at 0 when the id is absent, so an unowned medal shows 0
        // and turns gray.
        UserManager.GetMedals().TryGetValue(data.id, out medalCount);
        count.text = medalCount.ToString(CultureInfo.InvariantCulture);
        // With no medal texture assigned, only the count is set and no icon is loaded.
        if (medal != null) {
            string medalIcontPath = CsRankMgr.instance.getMedalIconPath(data.id);
           
            var loader = WindowMgr.current.loader;
            yield return loader.Load(medalIcontPath, true);
            Texture2D medalTexture = AssetLoader.getResource<Texture2D>(medalIcontPath);
            medal.mainTexture = medalTexture;

            medal.color = medalCount <= 0 ? Color.gray : Color.white;
        }
    }
}
