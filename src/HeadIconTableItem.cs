/*
 * Renders one head icon cell. It loads the texture, then greys the cell out and removes its click
 * handler when the player does not meet the entry's requirement.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex;

public class HeadIconTableItem : BaseListItem<Head>
{
    public UITexture icon;
    string path;

    protected override IEnumerator RenderTask()
    {
        path = CsUserLogoMgr.instance.GetIconPath(data);
        yield return WindowMgr.current.loader.Load(path);

        icon.mainTexture = AssetLoader.getResource<Texture>(path);

        bool meetConditions;
        // A VIP level takes precedence over a gift: vip 3 with VipStatus 2 fails even if the gift
        // is owned. Entries with neither requirement are open to everyone.
        if (data.vip > 0)
        {
            meetConditions = UserManager.VipStatus >= data.vip;
        }
        else if (data.giftId > 0)
        {
            meetConditions = ActivityManager.HasGift(data.giftId);
        }
        else
        {
            meetConditions = true;
        }

        if (meetConditions)
        {
            icon.color = Color.white;
        }
        else
        {
            icon.color = Color.gray;
            UIEventListener.Get(gameObject).ClearClickHandler();
        }
    }

    public void OnDisable()
    {
        if(icon != null)
            icon.mainTexture = null;
        // The path is released and cleared so the next render loads it afresh.
        WindowMgr.current.loader.Release(path);
        path = null;
    }
}
