/*
 * Shows one gift slot with its name, an owned marker and an icon that loads in the background.
 * While enabled it listens to ActivityManager.GiftObtain so the owned marker stays current.
 * Render(null) blanks the slot.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

/// <summary>
/// Render each package.
/// </summary>
public class GiftCarouselItemPack : MonoBehaviour
{
    public UITexture Icon;
    public UILabel Name;
    public GameObject Owned;

    public Gift gift { get; private set; }

    public void Awake()
    {
        // Slots start blank until a carousel page renders a gift into them.
        Render(null);
    }

    public void OnEnable()
    {
        ActivityManager.GiftObtain += OnGiftObtain;
    }

    public void OnDisable()
    {
        ActivityManager.GiftObtain -= OnGiftObtain;
    }

    public void Render(Gift g)
    {
        gift = g;
        if (gift != null)
        {
            Name.text = g.name;
            Owned.SetActive(ActivityManager.HasGift(g.giftLevel));
            Icon.gameObject.SetActive(true);
            StartCoroutine(RenderTask());
        }
        else
        {
            // Stopping coroutines keeps a pending icon load from setting a texture on a slot that
            // has just been cleared.
            StopAllCoroutines();
            Name.text = string.Empty;
            Owned.SetActive(false);
            Icon.mainTexture = null;
        }
    }

    IEnumerator RenderTask()
    {
        // Waits one frame before loading, then loads through the current window's loader and
        // assigns the texture once the load finishes.
        yield return 0;

        // Load icon.
        AssetLoader loader = WindowMgr.current.loader;
        string path = GameData.GetGiftPath(gift.icon);
        yield return loader.Load(path);
        Icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    void OnGiftObtain(int giftid)
    {
        // Events for other gift ids are ignored.
        if (gift != null && gift.giftLevel == giftid)
        {
            Owned.SetActive(ActivityManager.HasGift(giftid));
        }
    }
}
