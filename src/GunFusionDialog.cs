/*
 * Shows queued items one at a time in a popup. Append adds ids, enabling the popup renders the
 * first one, and each close removes the shown id and renders the next or hides the popup once the
 * queue is empty. Every render shrinks the panel to zero, loads the item icon and scales the panel
 * back to full size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武器融合弹窗
/// </summary>
public class GunFusionDialog : BaseModal {
    #region Fields
    public GameObject close;

    public UITexture texture;

    public UISprite levelTag;
    public EquipLevel stars;

    public UILabel gunName;

    string itemPath;

    com.syvanex.data.Item item;

    /// <summary>
    /// Pending item ids in arrival order; the first node is the one rendered.
    /// </summary>
    readonly LinkedList<int> itemIds;

    Transform trans;
    #endregion

    public GunFusionDialog()
        : base() {
        itemIds = new LinkedList<int>();
    }

    #region MonoBehaviour
    public override void Awake() {
        base.Awake();
        trans = base.transform;
        UIEventListener.Get(close).onClick += OnClose;
    }

    /// <summary>
    /// close button clicked event handler
    /// </summary>
    /// <param name="go">the button object</param>
    void OnClose(GameObject go) {
        // The shown id is removed before the count is checked, so the close on the last item hides
        // the popup.
        itemIds.RemoveFirst();
        if (itemIds.Count > 0) {
            StartCoroutine(Render());
            return;
        }
        ModalMgr.Hide(this);
    }

    public override void OnEnable() {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override void OnDisable() {
        base.OnDisable();
        // Empties the queue so leftover ids are not shown on the next opening.
        itemIds.Clear();

        texture.mainTexture = null;
        gunName.text = string.Empty;

        Judger.SetLevelTag(levelTag, null);
        stars.SetLevel(0);
    }
    #endregion

    public void Append(int itemid) {
        itemIds.AddLast(itemid);
    }

    /// <summary>
    /// Scale drops to zero before the one-frame wait, so the old content stays hidden while the
    /// next icon loads. Draw then tweens the panel to full size over 0.25 s with ease-out.
    /// </summary>
    IEnumerator Render() {
        // 初始化大小(缩放为0)
        trans.localScale = Vector3.zero;

        // 等待一帧
        yield return 0;
        
        // 准备资源
        yield return StartCoroutine(PrepareResources());

        // 绘制
        Draw();
    }

    IEnumerator PrepareResources() {
        if (loader != null) {
            // Without a loader nothing is read, and item and itemPath keep their previous values.
            item = GameData.instance.getItem(itemIds.First.Value);
            if (item != null) {
                itemPath = GameData.instance.GetIconPath(item);
                yield return loader.Load(itemPath, true);
            }
        }
    }

    void Draw() {
        stars.SetLevel(item.star);
        gunName.text = item.name;
        Judger.SetLevelTag(levelTag, item.levelTag);
        texture.mainTexture = AssetLoader.getResource<Texture2D>(itemPath);

        TweenScale.Begin(gameObject, 0.25f, Vector3.one).method = UITweener.Method.EaseOut;
    }
}
