/*
 * Announces an item reward by id. PrepareResources looks up the item, sets its name and loads its
 * icon, and Draw then assigns the loaded texture and the level tag. itemPath carries the icon path
 * from PrepareResources to Draw and is reset on disable, together with the texture and the tag.
 * The shop button opens the shop window and hides the dialog.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class UnLockItem : BaseRewardDialog<int>
{
    public UILabel itemName;
    public UITexture itemTexture;
    public GameObject goShop;

    public UISprite levelTag;

    string itemPath;

    public override void Awake()
    {
        base.Awake();

        Judger.GetLevelTag(transform, ref levelTag);

        UIEventListener.Get(goShop).onClick += onGoShop;
    }

    void onGoShop(GameObject sender)
    {
        WindowMgr.LoadWindow("ShopWindow");
        DialogMgr.Hide(this);
    }

    protected override IEnumerator PrepareResources()
    {
        com.syvanex.data.Item item_data = GameData.instance.getItem(curData);
        // For an unknown id an error is logged and the method stops before itemPath or the name
        // are set.
        if (item_data == null)
        {
            Debug.LogError("no such item " + curData);
            yield break;
        }

        AssetLoader loader = WindowMgr.current.loader;

        itemPath = GameData.instance.GetIconPath(item_data);
        itemName.text = item_data.name;

        yield return loader.Load(itemPath);
    }

    protected override void Draw()
    {
        Texture2D tex = AssetLoader.getResource<Texture2D>(itemPath);
        itemTexture.mainTexture = tex;

        // Looks the item up again instead of keeping the record found in PrepareResources.
        com.syvanex.data.Item item_data = GameData.instance.getItem(curData);

        Judger.SetLevelTag(levelTag, item_data.levelTag);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        itemTexture.mainTexture = null;
        itemPath = null;

        Judger.SetLevelTag(levelTag, null);
    }
}
