/*
 * Detail panels for different kinds of item, each a DetailComponent<Item> keyed by data.id. Each
 * Render coroutine looks up the stats for its kind in GameData and fills labels or sliders. It
 * then loads the item's icon through the AssetLoader from GetLoader, waits for the load, and
 * assigns the texture. Most panels start the icon at 0.1 scale and tween it to
 * DepotWindow.textureScale over half a second. OnDisable clears the shown text and texture so a
 * reused panel does not keep values from the last item.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

/// <summary>
/// Shows grenade stats, either for a grenade id or for a launcher id that points at its missile.
/// </summary>
public class GrenadeDetail : DetailComponent<Item>
{
    public UILabel blaskSlider;
    public UILabel rangeSlider;
    public BioDamageBar bioBar;
    public UILabel infoLabel;
    public UITexture texture;
    public UILabel itemName;

    public override IEnumerator Render()
    {
        Grenade grenade = GameData.instance.GetGrenade(data.id);
        // When the id is not a grenade, it is tried as a launcher and the grenade named by its
        // missile is shown instead. If both lookups fail, the coroutine ends before any label is
        // touched.
        if (null == grenade)
        {
            Launcher l = GameData.instance.GetLauncher(data.id);
            if (null != l)
            {
                grenade = GameData.instance.GetGrenade(l.missile);
            }

            if (null == grenade)
                yield break;
        }
        // Bar values are shown as plain numbers through ToString, not as slider fractions.
        blaskSlider.text = grenade.bar.ToString();
        rangeSlider.text = grenade.impactRangeBar.ToString();
        bioBar.Set(grenade.bioBar);
        Item item = GameData.instance.getItem(data.id);
        string stripFileName = GameData.instance.GetIconPath(item);
        AssetLoader loader = GetLoader();
        // The resource is read only after this yield, which waits for the load to finish.
        yield return loader.Load(stripFileName, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(stripFileName);

        this.texture.mainTexture = texture2d;
        infoLabel.text = GameData.instance.getItem(data.id).info;
        // The icon is shrunk to 0.1 first so the tween grows it to DepotWindow.textureScale in 0.5
        // seconds. removeWhenFinished drops the tween component afterwards.
        this.texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale ts = TweenScale.Begin(this.texture.gameObject,
        0.5f, DepotWindow.textureScale);
        ts.removeWhenFinished = true;

        itemName.text = item.name;
    }

    /// <summary>
    /// Empties the labels and texture that Render fills.
    /// </summary>
    public void OnDisable()
    {
        blaskSlider.text = string.Empty;
        rangeSlider.text = string.Empty;
        infoLabel.text = string.Empty;
        itemName.text = string.Empty;
        texture.mainTexture = null;
    }
}

public class MeleeDetail : DetailComponent<Item>
{
    public UISlider atkSlider;
    public UISlider damageSlider;
    public UILabel infoLabel;
    public UISlider rangeSlider;
    public UITexture texture;

    public override IEnumerator Render()
    {
        // Both lookups happen before the null check, but the item is used only when melee stats
        // exist.
        Melee m = GameData.instance.GetMelee(data.id);
        Item disItem = GameData.instance.getItem(data.id);
        if (null == m)
            yield break;
        // Stat bars are on a 0 to 100 scale and sliders take 0 to 1, so a damageBar of 75 becomes
        // 0.75.
        damageSlider.sliderValue = m.damageBar / 100.0f;
        atkSlider.sliderValue = m.atkSpeedBar / 100.0f;
        infoLabel.text = disItem.info;
        // Waits one frame before starting the icon load.
        yield return 0;
        AssetLoader loader = GetLoader();
        string iconPath = GameData.instance.GetIconPath(disItem);
        yield return loader.Load(iconPath, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(iconPath);
        texture.mainTexture = texture2d;
    }

    public void OnDisable()
    {
        texture.mainTexture = null;
    }
}

public class SapiDetail : DetailComponent<Item>
{
    public UILabel infoLabel;
    public UISlider sapiSlider;
    public UITexture texture;

    public override IEnumerator Render()
    {
        SAPI sapi = GameData.instance.GetSAPI(data.id);
        if (null == sapi)
            yield break;
        // The same 0 to 100 to slider conversion as the melee panel, so a sapiBar of 40 becomes
        // 0.4.
        sapiSlider.sliderValue = sapi.sapiBar / 100.0f;
        infoLabel.text = GameData.instance.getItem(data.id).info;
        AssetLoader loader = GetLoader();
        string iconPath = GameData.instance.GetIconPath(GameData.instance.getItem(data.id));
        yield return loader.Load(iconPath, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(iconPath);
        texture.mainTexture = texture2d;
    }

    public void OnDisable()
    {
        texture.mainTexture = null;
    }
}

/// <summary>
/// Lists only the stats an attachment actually has, as key and value label pairs.
/// </summary>
public class SubjoinDetail : DetailComponent<Item>
{
    public UILabel[] keys;
    public UILabel[] values;
    public UITexture texture;
    public UILabel itemName;
    public UILabel itemDesc;

    public override IEnumerator Render()
    {
        // Clears all rows first so an item with fewer stats does not keep rows from the previous
        // one. This also happens when the lookup then fails.
        ClearProperty();
        Subjoin s = GameData.instance.GetSubjoin(data.id);
        if (null == s)
            yield break;
        Texture2D texture2d = null;

        // index packs the shown stats into consecutive rows. A negative stat is skipped, while
        // zero or more is shown. For example, with addHP -1, addSpeed 5 and takeInTime 2, row 0
        // gets speed and row 1 gets take-in time. keys and values need at least as many entries as
        // stats shown, up to four.
        int index = 0;
        if (s.addHP >= 0)
        {
            keys[index].text = TextPool.GetConcept((int)ConceptType.CT_ADDHP);
            values[index].text = s.addHPInfo;
            ++index;
        }
        if (s.addSpeed >= 0)
        {
            keys[index].text = TextPool.GetConcept((int)ConceptType.CT_ADDSPEED);
            values[index].text = s.addSpeedInfo;
            ++index;
        }
        if (s.takeInTime >= 0)
        {
            keys[index].text = TextPool.GetConcept((int)ConceptType.CT_TAKEINTIME);
            values[index].text = s.takeInTimeInfo;
            ++index;
        }
        // This is the last row, so index is not advanced.
        if (s.reloadTime >= 0)
        {
            keys[index].text = TextPool.GetConcept((int)ConceptType.CT_RELOADTIME);
            values[index].text = s.reloadTimeInfo;
        }

        AssetLoader loader = GetLoader();
        Item item = GameData.instance.getItem(data.id);
        string stripFileName = GameData.instance.GetIconPath(item);
        yield return loader.Load(stripFileName, true);
        texture2d = AssetLoader.getResource<Texture2D>(stripFileName);

        // itemName may be left unassigned on this panel. itemDesc and texture must always be set.
        if (null != itemName)
        {
            itemName.text = item.name;
        }
        itemDesc.text = item.info;

        texture.mainTexture = texture2d;
        texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale ts = TweenScale.Begin(this.texture.gameObject,
        0.5f, DepotWindow.textureScale);
        ts.removeWhenFinished = true;
    }

    public void OnDisable()
    {
        ClearProperty();

        if (null != itemName)
        {
            itemName.text = string.Empty;
        }

        itemDesc.text = string.Empty;
        texture.mainTexture = null;
    }

    /// <summary>
    /// Blanks every key and value label, whatever the current item uses.
    /// </summary>
    private void ClearProperty()
    {
        foreach (UILabel key in keys)
        {
            key.text = string.Empty;
        }
        foreach (UILabel value in values)
        {
            value.text = string.Empty;
        }
    }
}

/// <summary>
/// Shows a part piece with sell and check buttons. It reads name and info straight from data, not
/// from a GameData lookup.
/// </summary>
public class PieceDetail : DetailComponent<Item>
{
    public UILabel itemName;
    public UILabel itemInfo;
    public UITexture texture;
    public UILabel saleInfo;
    public GameObject sell;
    public GameObject check;

    /// <summary>
    /// Hooks the two button clicks once. sell and check must be assigned, or UIEventListener.Get
    /// has no object to attach to.
    /// </summary>
    public override void Awake()
    {
        UIEventListener.Get(this.sell).onClick += this.OnSell;
        UIEventListener.Get(this.check).onClick += this.OnCheck;
        if (null != saleInfo)
        {
            saleInfo.text = string.Empty;
        }
    }

    public override IEnumerator Render()
    {
        itemInfo.text = data.info;
        if (null != itemName)
        {
            itemName.text = data.name;
        }
        if (null != saleInfo)
        {
            // A non-null Fusion from NoFused selects text 657. It is formatted with f.number, the
            // held subcount and their difference. For example, number 10 and subcount 4 give 10, 4
            // and 6. Otherwise the fixed text 658 is used.
            Fusion f = Strengthener.NoFused(data.id);
            if (null != f)
            {
                com.syvanex.item.Item item = DepotManager.GetDynamic(data.id);
                saleInfo.text = TextPool.Get(657, f.number, item.subcount, f.number - item.subcount);
            }
            else
            {
                saleInfo.text = TextPool.Get(658);
            }
        }
        var ts = texture.gameObject;
        AssetLoader loader = GetLoader();
        // Uses data itself for the icon path rather than a fresh getItem lookup.
        string fileName = GameData.instance.GetIconPath(data);
        yield return loader.Load(fileName, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(fileName);
        texture.mainTexture = texture2d;
        // The icon is shrunk to 0.1 first so the tween grows it to DepotWindow.textureScale in 0.5
        // seconds.
        ts.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale tws = TweenScale.Begin(ts,
        0.5f, DepotWindow.textureScale);
        tws.removeWhenFinished = true;
    }

    public void OnDisable()
    {
        itemInfo.text = string.Empty;
        texture.mainTexture = null;

        if (null != itemName)
        {
            itemName.text = string.Empty;
        }
        if (null != saleInfo)
        {
            saleInfo.text = string.Empty;
        }
    }

    /// <summary>
    /// Opens the sell dialog only when a dynamic item exists with at least one piece held. The
    /// dialog gets the id and the full held count.
    /// </summary>
    private void OnSell(GameObject go)
    {
        com.syvanex.item.Item item = DepotManager.GetDynamic(data.id);

        if (null == item || item.subcount < 1)
            return;

        // The loaded dialog is cast through object to SellPieceDialog. A null result just skips
        // the setup.
        SellPieceDialog dialog = (SellPieceDialog)(object)DialogMgr.Load("SellParts");
        if (null != dialog)
        {
            dialog.Set(data.id, item.subcount);
        }
    }

    /// <summary>
    /// Looks up the fusion for this id, then the part for the fusion's target item. If there is no
    /// part, message 479 is shown and nothing else happens.
    /// </summary>
    private void OnCheck(GameObject go)
    {
        Fusion f = GameData.instance.GetFusion(data.id);
        Part p = ResearchData.GetPart(f.itemId);
        if (null == p)
        {
            Callboard.Show(479);
            return;
        }

        // PromoteType is set before ShowPromote is called, with the same model type.
        Strengthener.PromoteType = p.modelType;
        Judger.ShowPromote(p.modelType);
    }
}

/// <summary>
/// Shows armor protection stats, a level tag and the icon.
/// </summary>
public class ArmorDetail : DetailComponent<Item>
{
    public UILabel bulletProtectionBar;
    public UILabel blastProtectionBar;
    public UILabel armorBar;
    public UILabel speedBar;
    public UILabel info;
    public UITexture texture;
    public UILabel itemName;
    public UISprite levelTag;

    /// <summary>
    /// The level tag sprite is found under the texture's parent. It is passed by ref so the lookup
    /// can replace the field.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(texture.transform.parent, ref levelTag);
    }

    public override IEnumerator Render()
    {
        Armor a = GameData.instance.GetArmor(data.id);
        if (null == a)
            yield break;
        // Each stat label combines a base bar with its addend through Util.GetLeveldStr.
        this.bulletProtectionBar.text = Util.GetLeveldStr(a.bulletProtectionBar, a.bulletProtectionBarAddend, false);
        this.blastProtectionBar.text = Util.GetLeveldStr(a.blastProtectionBar, a.blastProtectionBarAddend, false);
        this.armorBar.text = Util.GetLeveldStr(a.ArmorBar, a.ArmorBarAddend, false);
        this.speedBar.text = Util.GetLeveldStr(a.speedBar, a.speedBarAddend, false);

        AssetLoader loader = GetLoader();
        Item item = GameData.instance.getItem(data.id);
        string stripFileName = GameData.instance.GetIconPath(item);
        yield return loader.Load(stripFileName, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(stripFileName);

        this.info.text = item.info;
        this.texture.mainTexture = texture2d;
        this.texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale ts = TweenScale.Begin(this.texture.gameObject,
        0.5f, DepotWindow.textureScale);
        ts.removeWhenFinished = true;

        itemName.text = item.name;
        // The tag is set from the item here, and OnDisable clears it by passing null.
        Judger.SetLevelTag(levelTag, item.levelTag);
    }

    public void OnDisable()
    {
        bulletProtectionBar.text = string.Empty;
        blastProtectionBar.text = string.Empty;
        armorBar.text = string.Empty;
        speedBar.text = string.Empty;
        info.text = string.Empty;
        itemName.text = string.Empty;
        texture.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
    }
}

/// <summary>
/// Shows gun stats, clip and ammo, a special skill and a level tag.
/// </summary>
public class GunDetail : DetailComponent<Item>
{
    public UILabel damageBar;
    public UILabel shootSpeedBar;
    public UILabel distributionBar;
    public UILabel cameraJumpBar;
    public UILabel runBar;
    public UILabel rangeBar;
    public UILabel clipBar;
    public UILabel penetrationBar;
    public BioDamageBar bioBar;
    public UILabel specialBar;
    public UILabel info;
    public UITexture texture;
    public UILabel itemName;
    public UISprite levelTag;

    /// <summary>
    /// Holds a preview model object. It is destroyed at the start of Render and in OnDisable.
    /// </summary>
    private GameObject viewedModel;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(texture.transform.parent, ref levelTag);
    }

    public override IEnumerator Render()
    {
        // Any previous preview model is removed before the next gun is shown.
        ReleaseCurPreviwerModel();

        Gun g = GameData.instance.GetGun(data.id);
        if (null == g)
            yield break;

        this.damageBar.text = Util.GetLeveldStr(g.damageBar, g.damageBarAddend, false);
        this.shootSpeedBar.text = Util.GetLeveldStr(g.shootSpeedBar, g.shootSpeedBarAddend, false);
        this.distributionBar.text = Util.GetLeveldStr(g.DistributionBar, g.DistributionBarAddend, false);
        this.cameraJumpBar.text = Util.GetLeveldStr(g.cameraJumpBar, g.cameraJumpBarAddend, false);
        this.runBar.text = Util.GetLeveldStr(g.runBar, g.runBarAddend, false);
        this.rangeBar.text = Util.GetLeveldStr(g.rangeBar, g.rangeBarAddend, false);
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // The clip is shown as "clip/rest", where rest is the ammo minus one clip. For example,
        // clip 30 and ammo 120 give "30/90".
        sb.Append(g.clip).Append('/').Append(g.ammo - g.clip);
        this.clipBar.text = sb.ToString();
        this.penetrationBar.text = Util.GetLeveldStr(g.penetrationBar, g.penetrationBarAddend, false);
        this.bioBar.Set(g.bioBar);
        // When spSkill is null or empty, the concept text for none is shown instead.
        this.specialBar.text = !string.IsNullOrEmpty(g.spSkill) ? g.spSkill : TextPool.GetConcept((int)ConceptType.CT_NONE);

        AssetLoader loader = GetLoader();
        Item item = GameData.instance.getItem(data.id);
        string stripFileName = GameData.instance.GetIconPath(item);
        yield return loader.Load(stripFileName, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(stripFileName);

        Judger.SetLevelTag(levelTag, item.levelTag);
        this.texture.mainTexture = texture2d;
        this.info.text = item.info;
        this.texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale ts = TweenScale.Begin(this.texture.gameObject,
        0.5f, DepotWindow.textureScale);
        ts.removeWhenFinished = true;

        this.itemName.text = item.name;
    }

    /// <summary>
    /// DestroyImmediate removes the object in the same frame. The field is then nulled so a second
    /// call does nothing.
    /// </summary>
    void ReleaseCurPreviwerModel()
    {
        if (viewedModel != null)
        {
            GameObject.DestroyImmediate(viewedModel);
            viewedModel = null;
        }
    }

    public void OnDisable()
    {
        // The icon is put back at the same 0.1 starting scale that Render tweens from.
        this.texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        damageBar.text = string.Empty;
        shootSpeedBar.text = string.Empty;
        distributionBar.text = string.Empty;
        cameraJumpBar.text = string.Empty;
        runBar.text = string.Empty;
        rangeBar.text = string.Empty;
        clipBar.text = string.Empty;
        penetrationBar.text = string.Empty;
        info.text = string.Empty;
        itemName.text = string.Empty;
        ReleaseCurPreviwerModel();
        texture.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
    }
}
