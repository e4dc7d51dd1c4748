using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// medalId is hidden from the Inspector and is never read here.
/// </summary>
public class MedalItem : MonoBehaviour
{
    /// <summary>
    ///     メダル情報
    /// </summary>
    public UITexture medal;

    /// <summary>
    ///     メダル枚数
    /// </summary>
    public UILabel   count;

    /// <summary>
    ///     現状使っていない
    /// </summary>
    [HideInInspector]
    public int medalId;
}

/// <summary>
///     直接更新すればいいリストアイテム
/// </summary>
public abstract class DirectUpdatableListItem<T> : BaseListItem<T>
{
    /// <summary>
    ///     コンストラクタ
    /// </summary>
    protected DirectUpdatableListItem()
    {
    }

    /// <summary>
    ///     処理
    /// </summary>
    public override Coroutine Render(MonoBehaviour coMgr)
    {
        // Draws synchronously instead of starting a coroutine, so callers get null and must not
        // yield on the result expecting a frame delay.
        ForceRender();
        return null;
    }

    /// <summary>
    ///     処理
    /// </summary>
    protected sealed override IEnumerator RenderTask()
    {
        // Sealed and empty, since subclasses put all drawing in ForceRender.
        yield break;
    }

    /// <summary>
    ///     強制描画
    /// </summary>
    public override void ForceRender()
    {
    }
}
