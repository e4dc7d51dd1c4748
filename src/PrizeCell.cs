/*
 * List cell that renders one PrizeData. RenderTask looks up the item by id and shows its name or
 * its amount. It sets the level tag and the star level, then loads the icon through the current
 * window's loader before assigning the texture. Clicking the cell opens the PackItem modal, but
 * only if the item exists.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class PrizeCell : BaseListItem<PrizeData> {
    public UISprite bg;
    public UITexture icon;
    public UILabel desc;
    public EquipLevel star;
    public UISprite levelTag;
    
    public override void Awake() {
        base.Awake();
        Judger.GetLevelTag(transform,ref levelTag);
        UIEventListener.Get(gameObject).onClick += onClick;
    }
    private void onClick(GameObject go) {
        ItemDetailModal itemModal = (ItemDetailModal)ModalMgr.Load("PackItem");
        Item item = GameData.instance.getItem(data.itemid);

        if (item != null) {
            itemModal.ShowItem(item);
        }
    }
    protected override IEnumerator RenderTask() {
        Item item = GameData.instance.getItem(data.itemid);
        // An amount of 0 or 1 shows the item name; an amount of 5 shows "5".
        desc.text = data.amount <= 1 ? GameData.ItemName(item, true) : data.amount.ToString();

        Judger.SetLevelTag(levelTag, item.levelTag);

        if (star != null) {
            star.SetLevel(item.star);
        }

        if (icon != null) {
            string iconpath = GameData.instance.GetIconPath(item);
            AssetLoader loader = WindowMgr.current.loader;

            // The loader has to finish before getResource can return the texture.
            yield return loader.Load(iconpath, true);
            icon.mainTexture = AssetLoader.getResource<Texture2D>(iconpath);
        }
    }
}
