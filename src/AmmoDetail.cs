/*
 * Fills an ammo detail panel. Render looks up the ammo entry for the bound item id and writes its
 * three plus-bar values as leveled strings. It then loads and shows the item icon, and tweens the
 * icon up from a tenth of its size over half a second. OnDisable clears the labels and texture so
 * a reused panel does not show stale values.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class AmmoDetail : DetailComponent<Item>
{
    public UILabel damageSlider;

    public UILabel penetrationSlider;

    public UILabel rangeSlider;

    public UITexture texture;

    public UILabel info;

    public UILabel itemName;

    #region internal

    public override IEnumerator Render()
    {
        Ammo ammo = GameData.instance.GetAmmo(data.id);
        // When the id has no ammo entry, the coroutine ends without touching any widget.
        if (ammo != null)
        {
            damageSlider.text = Util.GetLeveldStr(ammo.damagePlusBar);
            penetrationSlider.text = Util.GetLeveldStr(ammo.penetrationPlusBar);
            rangeSlider.text = Util.GetLeveldStr(ammo.rangePlusBar);
            AssetLoader loader = GetLoader();
            Item gi = GameData.instance.getItem(data.id);
            string url = GameData.instance.GetIconPath(gi);
            // getResource only returns the icon after this load completes, so the coroutine waits
            // here first.
            yield return loader.Load(url, true);
            Texture2D texur = AssetLoader.getResource<Texture2D>(url);
            texture.mainTexture = texur;
            info.text = gi.info;
            texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            TweenScale ts = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
            ts.removeWhenFinished = true;
            itemName.text = gi.name;
        }
        else
        {
            yield break;
        }
    }

    public void OnDisable()
    {
        damageSlider.text = string.Empty;
        penetrationSlider.text = string.Empty;
        rangeSlider.text = string.Empty;
        itemName.text = string.Empty;
        texture.mainTexture = null;
    }
    #endregion
}
