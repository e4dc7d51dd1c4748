/*
 * Shows a map's name, optional description and minimap. SetMapId stores the id, looks the map up,
 * fills the labels, then starts RenderIcon, which reads the stored id, loads the icon through the
 * current window's loader and only then shows the minimap. Disabling clears the labels and hides
 * the minimap.
 */
using UnityEngine;
using System.Collections;

public class LevelPreview : MonoBehaviour
{
	public UILabel levelName;
	public UILabel levelInfo;
	public UITexture minimap;

	int mapid = -1;

    public void SetMapId(int mapid)
    {
        this.mapid = mapid;

		com.syvanex.data.Map mapInfo = CsGameRuleMgr.instance.getMap(mapid);
        if (levelInfo != null)
        {
			levelInfo.text = mapInfo.info;
        }

		levelName.text = mapInfo.name;
        StartCoroutine(RenderIcon());
    }

	public IEnumerator RenderIcon()
	{
		string path = CsGameRuleMgr.instance.GetIconPath(mapid);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true);

		Texture2D tex = AssetLoader.getResource<Texture2D>(path);
		NGUITools.SetActive(minimap.gameObject,true);
		minimap.mainTexture = tex;
	}

	public void OnDisable()
	{
		levelName.text = string.Empty;
		minimap.mainTexture = null;
		NGUITools.SetActive(minimap.gameObject,false);

		if (levelInfo == null)
		{
			return;
		}

		levelInfo.text = string.Empty;
	}
}
