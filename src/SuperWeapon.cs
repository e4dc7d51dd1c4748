/*
 * Shows one item as a weapon card with its name, level tag and icon, and opens the PackItem detail
 * modal on click. RenderTask stores the id that OnChecked later looks up, and OnDisable clears the
 * visuals.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class SuperWeapon : MonoBehaviour {

    public UILabel Name;
    public UITexture Texture;
	public UISprite levelTag;
    private int weaponid;
    public static string GetPath(Item item)
    {
        // Legend and knight model types take their icon from the Packs folder by sprite name.
        // Every other item uses the GameData icon path.
        if (ResearchData.IsLegend(item.modelType) || ResearchData.IsKnight(item.modelType))
        {
            return string.Format("UI/Images/Icon/Packs/{0}", item.spriteName);
        }
        return GameData.instance.GetIconPath(item);
    }

	public void Awake()
	{
		Judger.GetLevelTag(transform, ref levelTag);
		UIEventListener.Get(gameObject).onClick += OnChecked;
	}
	
	private void OnChecked(GameObject go)
	{
		var item= GameData.instance.getItem(weaponid);
		if(item!=null)
		{
			ItemDetailModal modal=ModalMgr.Load("PackItem") as ItemDetailModal;
			modal.ShowItem(item);
		}
	}
    public IEnumerator RenderTask(int itemid)
    {
        yield return 0;
        // The id is kept even when the lookup fails. A later click then finds no item and opens
        // nothing.
        weaponid = itemid;
        var item = GameData.instance.getItem(itemid);
        if(item != null)
        {
            Name.text = item.name;
			Judger.SetLevelTag(levelTag,item.levelTag);
            string path = SuperWeapon.GetPath(item);
            AssetLoader loader = WindowMgr.current.loader;
            yield return loader.Load(path);
            Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }

    public void OnDisable()
    {
        Name.text = string.Empty;
        Texture.mainTexture = null;
		Judger.SetLevelTag (levelTag, null);
    }
}
