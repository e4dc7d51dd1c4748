/*
 * Shows one bullet type in a slot. Render fills in the count and name text at once, waits for the
 * icon to load through the current window's loader, then takes the texture from AssetLoader.
 * OnDisable drops the texture reference.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using data = com.syvanex.data;
public class GunBulletSlot : MonoBehaviour {
    public UILabel name;
	public UILabel count;
	public UITexture icon;
	public void RenderGeneralInfo(int bulletId) {
		var dyn=DepotManager.GetDynamic(bulletId);
		// A bullet missing from the depot shows a count of 0.
		if(dyn==null){
			count.text="0";
		}else if(dyn.subcount>9999){
			count.text=dyn.subcount/10000+"W";
		}else{
			count.text=dyn.subcount.ToString();
		}
		data.Item item = GameData.instance.getItem(bulletId);
		name.text=item.name;
	}
	public IEnumerator PrepareResources(int bulletId){
		var item= GameData.instance.getItem(bulletId);
		var icon = GameData.instance.GetIconPath(item);
		var loader = WindowMgr.current.loader;
		yield return loader.Load(icon, true);
	}
    

    public void RenderPreparedResources(int bulletId)
    {
        var item = GameData.instance.getItem(bulletId);
        var icon = GameData.instance.GetIconPath(item);
        this.icon.mainTexture = AssetLoader.getResource<Texture2D>(icon);
    }
	public IEnumerator Render(int bulletId) {
		RenderGeneralInfo (bulletId);
        yield return StartCoroutine(PrepareResources(bulletId));
        RenderPreparedResources(bulletId);
    }
	public void OnDisable(){
        icon.mainTexture = null;
	}
}
