/*
 * Dialog for buying bullets in groups. SetBulletId looks up the ammo's gold and gem shops, shows
 * the buy group for the gold shop if present or else for the gem shop, fills in the item text and
 * icon, and starts at one group. Plus and minus keep the group count between 1 and 100. Each
 * change updates the label and the chosen buy group's CountGroup. OnEnable and OnDisable hide both
 * buy groups, so only the one picked for the current bullet is shown.
 */
using UnityEngine;
using com.syvanex.data;
using item=com.syvanex.item;
public class PurChangeBullet : Dialog {
    public UITexture icon;
    public UILabel numLabel;
    public UILabel nameLabel;
    public UILabel info;
    int countInOneGroup;
    int countGroup;
    Shop gemShop;
    Shop goldShop;
    public BulletBuyGroup honorGold;
    public BulletBuyGroup honorOnly;
    BulletBuyGroup bulletGroup;
    public GameObject close;
    public GameObject plus;
    public GameObject minus;
    public PurChangeBullet()
    {
        // Starting at 1 keeps the count label's group size nonzero before SetBulletId runs.
        countInOneGroup = 1;
    }
    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(plus).onClick += onPlus;
        UIEventListener.Get(minus).onClick += onMinus;
    }
    public void SetBulletId(int bulletId)
    {
        Ammo ammo = GameData.instance.GetAmmo(bulletId);

        goldShop = GameData.instance.getShop(ammo.goldShopId);
        gemShop = GameData.instance.getShop(ammo.gemShopId);
        if (goldShop != null)
        {
            bulletGroup = honorGold;
            honorGold.gameObject.SetActive(true);
            countInOneGroup = goldShop.subCount;
        }
        else if (gemShop != null)
        {
            bulletGroup = honorOnly;
            honorOnly.gameObject.SetActive(true);
            countInOneGroup = gemShop.subCount;
        }
        else
        {
            // With neither shop the method returns before setting text, icon or count. bulletGroup
            // stays null, which SetCurrentCount checks for.
            bulletGroup = null;
            return;
        }
        bulletGroup.SetAmmo(gemShop, goldShop);
        com.syvanex.data.Item item = GameData.instance.getItem(bulletId);
        var icon = GameData.instance.GetIconPath(item);
        info.text = item.info;
        nameLabel.text = item.name;
        this.icon.mainTexture = AssetLoader.getResource<Texture2D>(icon);
        SetCurrentCount(1);
    }
    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }
    void onPlus(GameObject go)
    {
        SetCurrentCount(countGroup + 1);
    }
	void onMinus(GameObject go)
	{
		if(countGroup>1){
			SetCurrentCount(countGroup-1);
		}
    }
    void SetCurrentCount(int count)
    {
        // Counts above 100 are ignored rather than clamped. With a group size of 50, a count of 3
        // shows "150/5000".
        if (count > 100)
            return;
        countGroup = count;
        int cur = count * countInOneGroup;
        numLabel.text = string.Format("{0}/{1}", cur, 100 * countInOneGroup);
        if (bulletGroup != null)
            bulletGroup.CountGroup = count;
    }
    public override void OnEnable()
    {
        base.OnEnable();
        honorGold.gameObject.SetActive(false);
        honorOnly.gameObject.SetActive(false);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        NGUITools.SetActive(honorOnly.gameObject, false);
        NGUITools.SetActive(honorGold.gameObject, false);
        icon.mainTexture = null;
        bulletGroup = null;
    }
}
