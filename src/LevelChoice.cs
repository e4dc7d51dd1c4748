/*
 * Shows one map's name and minimap. Setting MapID looks up the map, fills the name, loads the icon
 * through the current window's loader and shows a notice for test maps. OnDisable resets
 * everything and hides the minimap until the next load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelChoice : MonoBehaviour
{
    public UILabel levelName;
    public UITexture minimap;

    private int mapid = -1;
    public int MapID
    {
        set
        {
            mapid = value;

            var lvl = CsGameRuleMgr.instance.getMap(mapid);
            levelName.text = lvl.name;

            StartCoroutine(RenderIcon());

            if (lvl.status == (int)TMAP_ELEMENT.TEST)
            {
                Callboard.Show(83);
            }

        }
    }

    public IEnumerator RenderIcon()
    {
        var path = CsGameRuleMgr.instance.GetIconPath(mapid);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);
        var tex = AssetLoader.getResource<Texture2D>(path);
        // The minimap is activated only after its texture has loaded.
        NGUITools.SetActive(minimap.gameObject, true);
        minimap.mainTexture = tex;
    }

    public void OnDisable()
    {
        mapid = -1;
        levelName.text = string.Empty;
        minimap.mainTexture = null;
        NGUITools.SetActive(minimap.gameObject, false);

    }

}
