/*
 * Popup over a revealed gacha prize. Render shows an item with an optional description, and
 * RenderRole shows a role bust. Both start almost invisible at the given offset, load the texture,
 * then grow to full size while sliding to the centre. The rendering flag stays true until the
 * sequence ends, so background taps cannot close it early. Finished hides the popup and runs
 * Complete once.
 */
using UnityEngine;
using System.Collections;
using System;
using com.syvanex.data;

public class GachaSuspend : MonoBehaviour {
    public GameObject bg;
    public Transform prizeObj;
    public UILabel title;
    public UITexture itemTexture;
    public UILabel itemName;
    public EquipLevel star;
    public UISprite levelTag;
    public UILabel desc;

    /// <summary>
    /// True from the start of Render or RenderRole until their last wait ends. While true,
    /// OnBGClicked does nothing.
    /// </summary>
    private bool rendering = false;
    private Transform cachedTrans;
    private EffectCharger effectCharger;
    public Action Complete;

    public void Awake() {
        cachedTrans = transform;
        effectCharger = prizeObj.GetComponent<EffectCharger>();
        if (title != null) {
            title.text = TextPool.Get(634);
        }
        UIEventListener.Get(bg).onClick += OnBGClicked;
    }

    /// <summary>
    /// Complete is copied and nulled before the call, so a repeated Finished only hides the popup,
    /// and the callback may set a new Complete.
    /// </summary>
    public void Finished() {
        gameObject.SetActive(false);
        if (Complete != null) {
            Action callback = Complete;
            Complete = null;
            callback();
        }
    }

    private void OnBGClicked(GameObject go) {
        if (rendering) return;
        Finished();
    }

    //显示碎片获得提示
    public IEnumerator Render(Vector3 offset, int itemid, string details = "") {

        rendering = true;
        prizeObj.localPosition = Vector3.zero;
        cachedTrans.localPosition = offset;
        // Grows from 0.001 to 1 over the 0.4 s tween below.
        cachedTrans.localScale = Vector3.one * 0.001f;
        EffectCharger.Changed(effectCharger, true, true);

        var item = GameData.instance.getItem(itemid);

        itemName.text = item.name;
		star.SetLevel (item.star);
		
		Judger.SetLevelTag (levelTag, item.levelTag);

        AssetLoader loader = WindowMgr.current.loader;
        string path = SuperWeapon.GetPath(item);
        // The texture is assigned only after the load has finished.
        yield return loader.Load(path, true);
        itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        yield return new WaitForSeconds(0.3f);
        AudioTools.PlayAudio(58);
        TweenScale.Begin(cachedTrans.gameObject, 0.4f, Vector3.one);
        TweenPosition.Begin(cachedTrans.gameObject, 0.4f, Vector3.zero);
        yield return new WaitForSeconds(0.4f);

        // With details, the prize image slides up 32 units before the text appears. Counting from
        // the load, the sequence takes 1.7 s instead of 1.2 s.
        if (!string.IsNullOrEmpty(details)) {
            yield return new WaitForSeconds(0.25f);
            TweenPosition.Begin(prizeObj.gameObject, 0.25f, Vector3.zero, Vector3.up * 32f);
            yield return new WaitForSeconds(0.25f);
            desc.text = details;
        }
        yield return new WaitForSeconds(0.5f);
        rendering = false;
    }

    public IEnumerator RenderRole(Vector3 offset, Role actor) {
        
        rendering = true;
        prizeObj.localPosition = Vector3.zero;
        cachedTrans.localPosition = offset;
        cachedTrans.localScale = Vector3.one * 0.001f;
        EffectCharger.Changed(effectCharger, true, true);

        itemName.text = actor.name;

        AssetLoader loader = WindowMgr.current.loader;
        string path = CsRoleMgr.instance.GetBigBustPath(actor);
        yield return loader.Load(path, true);
        itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        yield return new WaitForSeconds(0.3f);
        AudioTools.PlayAudio(59);
        TweenScale.Begin(cachedTrans.gameObject, 0.4f, Vector3.one);
        TweenPosition.Begin(cachedTrans.gameObject, 0.4f, Vector3.zero);
        yield return new WaitForSeconds(0.4f);
        
        yield return new WaitForSeconds(0.5f);
        rendering = false;
    }

    /// <summary>
    /// Clears the shown content so the next popup starts blank. desc and star are checked for null
    /// because they are optional references.
    /// </summary>
    protected void OnDisable() {
        itemName.text = string.Empty;
        itemTexture.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
        if (desc != null) desc.text = string.Empty;
        if(star != null) star.SetLevel(0);
        EffectCharger.Changed(effectCharger, false, true);
    }
}
