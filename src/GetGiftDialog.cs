/*
 * Shows a received gift. GiftInfo carries the gift's shop id and a name value that is passed into
 * the description text. GetGiftDialog resolves the shop entry and its item, loads the item icon,
 * then draws the name, icon, level tag, gem price and description. Confirming also opens the depot
 * window in gift mode.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

public class GiftInfo
{
    public int roleid;
    public int name;
    public int giftid;
}

public class GetGiftDialog : BaseRewardDialog<GiftInfo>
{
    public UILabel itemName;
    public UITexture itemTexture;
    public UISprite levelTag;
    public UILabel prize;
    public UILabel giftInfo;
    public GameObject close;

    string itemPath;
    com.syvanex.data.Shop shop;
    com.syvanex.data.Item item;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(transform, ref levelTag);
    }

    /// <summary>
    /// The depot flags are set before base.onConfirm runs the base confirm handling.
    /// </summary>
    public override void onConfirm(GameObject sender)
    {
        var w = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
        if (w != null)
        {
            w.isShowGift = true;
            w.isPickingEquip = false;
            WindowMgr.LoadWindow("DepotWindow");
        }
        base.onConfirm(sender);
    }

    /// <summary>
    /// Sets shop, item and itemPath, which Draw reads, so Draw relies on this having run and
    /// finished loading first.
    /// </summary>
    protected override IEnumerator PrepareResources()
    {
        shop = GameData.instance.getShop(curData.giftid);
        item = GameData.instance.getItem(shop.itemId);

        var loader = WindowMgr.current.loader;
        itemPath = GameData.instance.GetIconPath(item);
        yield return loader.Load(itemPath, true);
    }
    protected override void Draw()
    {
        var texture = AssetLoader.getResource<Texture2D>(itemPath);

        itemName.text = GameData.ItemName(item, true);
        itemTexture.mainTexture = texture;
        Judger.SetLevelTag(levelTag, item.levelTag);

        prize.text = shop.gem.ToString(CultureInfo.InvariantCulture);
        giftInfo.text = TextPool.Get(460, curData.name);
    }
}
