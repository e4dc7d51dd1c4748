/*
 * A dialog that refills itself every time it is enabled, from the shop entry whose id is held in
 * the static shopid. It shows a title, renewal text with the item name, star level, level tag and
 * icon. Both price rows get the shop's gem, blood gem and gold prices. Cancel closes it through
 * DialogMgr.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class WeaponExpireDlg : Dialog {
	public static int shopid = 43;
	public UILabel title;
	public UILabel renewInfo;
	public UITexture itemTexture;
	public EquipLevel equipLevel;
	public UISprite levelTag;
	public GameObject buyExperience;
	public GameObject buyPermanent;
	public GameObject cancel;
	public UISprite iconExperience;
	public UISprite iconPermanent;
	public UILabel priceExperience;
	public UILabel pricePermanent;

	public override void Awake() {
		UIEventListener.Get(buyExperience).onClick += OnBuyExperience;
		UIEventListener.Get(buyPermanent).onClick += OnBuyPermanent;
		UIEventListener.Get(cancel).onClick += OnCancel;

		// levelTag is passed by ref, so GetLevelTag can replace the field's value.
		Judger.GetLevelTag(transform, ref levelTag);
	}

	public override void OnEnable() {
		base.OnEnable();
		StartCoroutine(RenderTask());
	}

	private void OnBuyExperience(GameObject go) {

	}

	private void OnBuyPermanent(GameObject go) {
		
	}
	
	private void OnCancel(GameObject go) {
		DialogMgr.Hide(this);
	}

	private IEnumerator RenderTask() {
		// Rendering starts one frame after OnEnable.
		yield return 0;
		Shop shop = GameData.instance.getShop(shopid);
		Item item = GameData.instance.getItem(shop.itemId);
		title.text = TextPool.GetConcept(26);
		renewInfo.text = TextPool.Get(416, item.name );
		equipLevel.SetLevel(item.star);
		Judger.SetLevelTag(levelTag, item.levelTag);
		AssetLoader loader = WindowMgr.current.loader;
		string assetUrl = GameData.instance.GetIconPath(item);
		// The icon texture is read only after the loader finishes.
		yield return loader.Load(assetUrl, true);
		itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(assetUrl);
		GameData.SetIconPrice(iconExperience, priceExperience, shop.gem, shop.bloodGem, shop.gold);
		
		Shop pShop = shop;
		GameData.SetIconPrice(iconPermanent, pricePermanent, pShop.gem,pShop.bloodGem,pShop.gold);
	}

}
