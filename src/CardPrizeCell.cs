/*
 * Shows one card prize item. SetItemid stores the ids and starts a coroutine that, one frame
 * later, fills the name, the remaining-days text and an optional star level from the item record,
 * then loads and applies the icon. A click opens the PackItem modal when the item exists.
 */
using UnityEngine;
using com.syvanex.data;
using System.Collections;

public class CardPrizeCell : MonoBehaviour {

	public UILabel itemName;
	public UILabel leftTime;
	public UITexture icon;
	public EquipLevel star;

	int cardid;
	int itemid;

	public void Awake(){
		UIEventListener.Get(gameObject).onClick += onClick;
	}

	public void SetItemid(int card, int item){
		cardid = card;
		itemid = item;
		StartCoroutine(RenderTask());
	}

	void onClick(GameObject go){
		var dlg = (ItemDetailModal)ModalMgr.Load("PackItem");
		var item = GameData.instance.getItem(itemid);
		if (item != null){
			dlg.ShowItem(item);
		}
	}

	IEnumerator RenderTask(){
		yield return 0;
		var item = GameData.instance.getItem(itemid);
		itemName.text = item.name;
		leftTime.text = TextPool.Get(385, ActivityManager.GetDays(item.maxTime));
		if (star != null){
			star.SetLevel(item.star);
		}
		string path = GameData.instance.GetIconPath(item);
		var loader = WindowMgr.current.loader;
		// The texture is read from AssetLoader only after the loader's request finishes.
		yield return loader.Load(path);
		icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
