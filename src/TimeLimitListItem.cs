/*
 * Renders one expiring item row: first its name and a remaining-time text built from the desttime
 * of the item's dynamic depot record, and then its icon once loading finishes, followed by its
 * level tag. Awake finds the level-tag sprite next to the icon.
 */
using System.Collections;
using UnityEngine;

public class TimeLimitListItem : BaseListItem<IntWraper>
{
    public UITexture iIcon;
    public UILabel iName;
    public UILabel iRemain;

    public UISprite levelTag;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(iIcon.transform.parent, ref levelTag);
    }

    protected override IEnumerator RenderTask()
    {
        var item = GameData.instance.getItem(data);
        iName.text = GameData.ItemName(item, false);

        var dynamic = DepotManager.GetDynamic(data);
        iRemain.text = TextPool.Get(508, ActivityManager.FormatLeftTime(dynamic.desttime));

        string path = GameData.instance.GetIconPath(item);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);
        iIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);

        // The level tag is applied only after the icon load has returned.
        Judger.SetLevelTag(levelTag, item.levelTag);

        yield return 0;
    }
}
