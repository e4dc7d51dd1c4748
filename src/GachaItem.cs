/*
 * Shows one gacha result slot with a pop-in animation. Render turns a gacha id into an item, role,
 * experience or rPoint display and stores the delay. The first Start launches AnimationTask, and
 * any later Render call launches it directly. The animation grows the slot from near zero, slides
 * it in with a bounce, pulses it, then calls Complete once. Clicking opens details through
 * GachPrizeItem.ShowDetails.
 */
using System;
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class GachaItem : MonoBehaviour
{
    /// <summary>
    /// Seconds per tween phase in AnimationTask; the scale tweens use half and a third of it.
    /// </summary>
    public const float Duration = 0.15F;

    /// <summary>
    /// Only starts the slide-in from half the resting position instead of 200 units to the right.
    /// </summary>
    public enum Type
    {
        Group,
        Only,
    }

    public Type type;
    public UITexture Icon;
    public UILabel Name, Value;
    public UISprite Bg, Sprite;
    public UISprite LevelTag;
    /// <summary>
    /// Called once at the end of AnimationTask and then cleared; OnDisable also clears it, so it
    /// must be assigned again after each enable.
    /// </summary>
    public Action<GachaItem, GemGacha> Complete;

    public Transform cachTrans
    {
        get;
        private set;
    }

    GemGacha gemGacha;
    Item itemData;
    /// <summary>
    /// Set by the first Start; Render checks it so the animation runs once per Render whether
    /// Render comes before or after Start.
    /// </summary>
    bool started;
    float delaytime;
    /// <summary>
    /// Captured in Awake as the resting position that every slide-in ends at.
    /// </summary>
    Vector3 localPosition;
    Transform iconTrans;
    /// <summary>
    /// effectCharger plays during the slide; effectReminder sits on the icon and is shown only for
    /// gacha type 3.
    /// </summary>
    EffectCharger effectCharger, effectReminder;

    public void Awake()
    {
        cachTrans = transform;
        localPosition = cachTrans.localPosition;
        iconTrans = Icon.transform;
        // Clicks need a collider, so a 148 by 148 box is added when none exists.
        if (collider == null)
        {
            var bc = gameObject.AddComponent<BoxCollider>();
            bc.size = new Vector3(148, 148);
        }

        UIEventListener.Get(gameObject).onClick += OnClicked;

        Value.text = Name.text = string.Empty;
        Sprite.gameObject.SetActive(false);

        effectCharger = GetComponent<EffectCharger>();
        effectReminder = iconTrans.GetComponent<EffectCharger>();
    }

    public void Start()
    {
        if (!started)
        {
            started = true;
            StartCoroutine(AnimationTask(delaytime));
        }
    }

    void OnClicked(GameObject go)
    {
        if (gemGacha != null)
        {
            GachPrizeItem.ShowDetails(gemGacha);
        }
    }

    public void Render(int itemid, float delay = 0F)
    {
        // Resets the sprite and level tag first so a slot reused for another id keeps none of the
        // previous visuals.
        Sprite.gameObject.SetActive(false);
        Judger.SetLevelTag(LevelTag, null);
        gemGacha = GameData.instance.GetGacha(itemid);
        if (gemGacha != null)
        {
            EffectCharger.Changed(effectReminder, gemGacha.type == 3, true);

            if (Bg != null)
            {
                Bg.spriteName = gemGacha.bg;
                Bg.color = Color.white;
            }
            itemData = GameData.instance.getItem(gemGacha.itemId);
            if (itemData != null)
            {
                Name.text = GameData.ItemName(itemData, gemGacha.itemDuration, false);
                // x and the count is shown only when ammoVal is positive and footer is nonzero,
                // e.g. ammoVal 5 with footer 1 gives x5, and with footer 0 gives empty.
                Value.text = gemGacha.ammoVal > 0 && gemGacha.footer != 0 ? string.Format("x{0}", gemGacha.ammoVal) : string.Empty;
                Judger.SetLevelTag(LevelTag, itemData.levelTag);
                // Items use a 208 by 88 scale and are tilted to 335 degrees about z unless
                // Judger.IsSubjoin is true; role heads use 74 by 82 and no tilt.
                iconTrans.localRotation = Judger.IsSubjoin(itemData) ? Quaternion.identity : Quaternion.Euler(0F, 0F, 335F);
                iconTrans.localScale = new Vector3(208F, 88F, 1F);
                StartCoroutine(LoadTexture(Icon, GameData.instance.GetIconPath(itemData)));
            }
            else
            {
                var role = CsRoleMgr.instance.GetRoleById(gemGacha.roleId);
                if (role != null)
                {
                    Name.text = role.name;
                    // A roleDuration below 1 shows a fixed TextPool concept text instead of a
                    // remaining time.
                    Value.text = gemGacha.roleDuration < 1 ? TextPool.GetConcept(103) : ActivityManager.FormatRemaineTime(gemGacha.roleDuration);
                    iconTrans.localRotation = Quaternion.identity;
                    iconTrans.localScale = new Vector3(74F, 82F, 1F);
                    StartCoroutine(LoadTexture(Icon, CsRoleMgr.instance.GetHeadPath(gemGacha.roleId)));
                }
                else if (gemGacha.exp > 0)
                {
                    Sprite.gameObject.SetActive(true);
                    GameData.SetIconConceptPrice(Sprite, Name, 0, 0, 0, gemGacha.exp, 0);
                    Sprite.MakePixelPerfect();//资源显示显示原始大小
                    if (Value != null)
                        Value.text = string.Format("x{0}", gemGacha.exp);
                }
                else if (gemGacha.rPoint > 0)
                {
                    Sprite.gameObject.SetActive(true);
                    GameData.SetIconConceptPrice(Sprite, Name, 0, 0, 0, 0, gemGacha.rPoint);
                    Sprite.MakePixelPerfect();//资源显示显示原始大小
                    Value.text = string.Format("x{0}", gemGacha.rPoint);
                }
            }

            // The delay is stored only for a found gacha, so Start uses it only in that case.
            delaytime = delay;
            if (!string.IsNullOrEmpty(gemGacha.alias))
            {
                Name.text = gemGacha.alias;
            }
            // An alias replaces any name set above, and the name is wrapped in colour markup, e.g.
            // an empty color gives [808080]name[-].
            var color = string.IsNullOrEmpty(gemGacha.color) ? "808080" : gemGacha.color;
            Name.text = string.Format("[{0}]{1}[-]", color, Name.text);
        }
        else
            Debug.LogError(string.Format("GachaId({0}) missing..", itemid));

        // The animation still runs when the id was missing.
        if (started)
        {
            StartCoroutine(AnimationTask(delay));
        }
    }

    /// <summary>
    /// Uses the same item, role, exp order as Render but returns plain text; rPoint is not handled.
    /// An unknown id or no match gives an empty string.
    /// </summary>
    public static string GachaItemInfo(int gachaid)
    {
        var gacha = GameData.instance.GetGacha(gachaid);
        if (gacha != null)
        {
            var item = GameData.instance.getItem(gacha.itemId);
            if (item != null)
            {
                return GameData.ItemName(item, gacha.itemDuration, false);
            }

            var role = CsRoleMgr.instance.GetRoleById(gacha.roleId);
            if (role != null)
            {
                return GameData.RoleName(role, gacha.roleDuration, false);
            }
            else if(gacha.exp > 0)
            {
                return string.Format("{0}{1}", TextPool.GetConcept(4), gacha.exp);
            }
        }

        return string.Empty;
    }

    public void OnDisable()
    {
        itemData = null;
        Complete = null;
        if (Name != null)
            Name.text = string.Empty;
        if (Value != null)
            Value.text = string.Empty;
        if (Icon != null)
            Icon.mainTexture = null;
        EffectCharger.Changed(effectCharger, false, true);
        EffectCharger.Changed(effectReminder, false, true);
    }

    IEnumerator LoadTexture(UITexture icon, string path)
    {
        yield return 0;
        var loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    /// <summary>
    /// With delay 0.3, the slot stays at 0.01 scale for 0.3s. It then slides for 0.15s and pulses
    /// for 0.15s before Complete fires, while the final 0.05s scale tween is still running.
    /// </summary>
    IEnumerator AnimationTask(float delay)
    {
        cachTrans.localScale = Vector3.one * 0.01F;
        yield return new WaitForSeconds(delay);
        cachTrans.localScale = Vector3.one;
        AudioTools.PlayAudio(51);
        EffectCharger.Changed(effectCharger, true, true);
        // For Only, a resting position of (100,40,0) starts the slide at (50,20,0).
        var from = localPosition + Vector3.right * 200F;
        if (type == Type.Only)
            from = localPosition * 0.5F;
        cachTrans.localPosition = from;
        var emotion = TweenPosition.Begin(gameObject, Duration, from, localPosition);
        emotion.method = UITweener.Method.BounceIn;
        yield return new WaitForSeconds(Duration);
        EffectCharger.Changed(effectCharger, false, true);
        TweenScale.Begin(gameObject, Duration / 2F, Vector3.one * 0.95F);
        yield return new WaitForSeconds(Duration);
        TweenScale.Begin(gameObject, Duration / 3F, Vector3.one);
        if (Complete != null)
        {
            Complete(this, gemGacha);
            Complete = null;
        }
    }
}
