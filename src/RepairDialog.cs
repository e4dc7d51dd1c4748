/*
 * Shows a repair confirmation for one item. The caller sets item and price, then runs Render as a
 * coroutine. Confirming repairs the item only if UserManager.CanRepair accepts the price,
 * otherwise it shows notice 127. The dialog hides in either case.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class RepairDialog : Dialog
{
    public UILabel goldVal;
    public UITexture itemIcon;
    public UISprite levelTag;

    [HideInInspector]
    public Item item;
    [HideInInspector]
    public int price;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(transform, ref levelTag);
    }

    public IEnumerator Render()
    {
        Judger.SetLevelTag(levelTag, item.levelTag);

        AssetLoader loader = WindowMgr.current.loader;
        string path = GameData.instance.GetIconPath(item);
        // Waits for the load so that getResource on the next line can return the texture.
        yield return loader.Load(path, true);
        Texture2D iconTex = AssetLoader.getResource<Texture2D>(path);

        itemIcon.mainTexture = iconTex;
        goldVal.text = price.ToString();
    }

    public void onConfirm()
    {
        if (UserManager.CanRepair(price))
        {
            EquipManager.RepairItem(item.id);
        }
		else
		{
			Callboard.Show(127);
		}
		DialogMgr.Hide(this);
    }

    public void onCancel()
    {
        DialogMgr.Hide(this);
    }
}
