/*
 * Lists Item entries in rows that show each item's weapon sprite and growth stars. Rows draw at
 * once in Render, which returns no coroutine, and the sealed RenderTask does nothing.
 */
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// 战场武器管理
/// </summary>
public class BattleEquipListMgr : ListComponent<Item>
{
    
}

public class BattleEquipListItem : BaseListItem<Item>
{
    public UISprite weaponSprite;
    public StarGroup stars;

    public override void ForceRender()
    {
        weaponSprite.spriteName = data.spriteName;
        // 显示成长星
        StarHelper.renderStar(stars.stars, data.star);
    }
    
    public override Coroutine Render(MonoBehaviour coMgr)
    {
        ForceRender();
        return null;
    }

    protected sealed override System.Collections.IEnumerator RenderTask()
    {
        yield break;
    }
}
