/*
 * Shows an item's info, name and picture. Roulette items use a sprite icon at a fixed 98×98 scale.
 * Other items load an icon texture asynchronously and use DepotWindow.textureScale. Either picture
 * then grows from 0.1 to its final scale over 0.5 seconds. OnDisable clears the text and texture
 * so the previous item is not shown on reuse.
 */
using UnityEngine;

public class ThingDetail : DetailComponent<com.syvanex.data.Item>
{
    public UILabel itemName;
    public UILabel itemInfo;
    public UITexture texture;
    public UISprite icon;

    public static readonly Vector3 Scale = new Vector3(98, 98, 1);

    public override System.Collections.IEnumerator Render()
    {
        itemInfo.text = data.info;
        if (itemName != null)
        {
            itemName.text = data.name;
        }

        GameObject go = texture.gameObject;
        Vector3 finalScale = DepotWindow.textureScale;
        if (RouletteCell.IsRouletteItem(data.id))
        {
            texture.mainTexture = null;
            if (icon != null)
            {
                icon.spriteName = data.spriteName;
                icon.gameObject.SetActive(true);
                // Animates the icon instead of the texture. Without an icon, the emptied texture
                // object gets the 98×98 tween.
                go = icon.gameObject;
            }
            finalScale = Scale;
        }
        else
        {
            if (icon != null)
            {
                icon.gameObject.SetActive(false);
            }
            AssetLoader loader = GetLoader();
            string path = GameData.instance.GetIconPath(data);
            // Waits for the load to finish before reading the texture from the loader's resources.
            yield return loader.Load(path, true);
            texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }

        go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale tween = TweenScale.Begin(go, 0.5f, finalScale);
        // The tween component removes itself once the scale-up ends.
        tween.removeWhenFinished = true;
    }

    public void OnDisable()
    {
        if (itemName != null)
        {
            itemName.text = string.Empty;
        }
        itemInfo.text = string.Empty;
        texture.mainTexture = null;
    }
}
