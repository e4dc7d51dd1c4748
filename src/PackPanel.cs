/*
 * Gift pack panel that shows the selected pack's info, head icons, weapon or legendary weapon and
 * ammo prizes, and handles the buy, present and get buttons. OnShow renders the carousel, whose
 * pages call SelectPack. SelectPack updates the static selection and the buy button, then starts
 * RenderPrize, which ends by playing the effect at the chosen pack's position. On one platform
 * string, enabling and disabling the panel notify the Android delegate of leaving and returning to
 * the main UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// 礼包的具体操作。
/// </summary>
public class PackPanel : MonoBehaviour
{
    public ParticleSystemController effect;
    public UIButton buyPack;
    public UIButton present;
    public UIButton getPack;
    public UIInput packCode;
    public PrizeCellMgr weaponList;
    public PrizeCellMgr prizeList;
    public GiftChip chip;
    public UITexture[] headTextures;
    public UILabel info;
    public SuperWeapon spuerWeapon;
    public GiftCarousel carousel;

    // Last selected pack and tab.
    private static int _selectedGiftId = 1;
    public static int SelectedGiftId
    {
        get
        {
            return _selectedGiftId;
        }
        // Ids without gift data are ignored, and SelectedTab follows the gift's type: type 2 gives
        // tab 1.
        set
        {
            Gift gift = GameData.instance.GetGift(value);
            if (gift != null)
            {
                _selectedGiftId = value;
                SelectedTab = gift.type - 1;
            }
        }
    }

    public static int SelectedTab { get; set; }

    public void Awake()
    {
        if (GlobalConfigs.isInReview)
        {
            present.gameObject.SetActive(false);
        }
        UIEventListener.Get(buyPack.gameObject).onClick += OnBuyPack;
        if (present != null)
        {
            UIEventListener.Get(present.gameObject).onClick += OnPresent;
        }
        UIEventListener.Get(getPack.gameObject).onClick += OnGetPack;
    }

    public void OnShow()
    {
        Clear();
        SetOwnTags();
        // OnShow is not a Unity message; the handlers added here are removed in OnDisable.
        ActivityManager.GiftObtain += OnGiftObtain;
        BaseDimmer.dimmerShow += OnDimmerShow;

        StartCoroutine(carousel.Render());
    }

    public void OnDisable()
    {
        ActivityManager.GiftObtain -= OnGiftObtain;
        BaseDimmer.dimmerShow -= OnDimmerShow;

        // Releases the head textures when the panel is hidden.
        for (int i = 0; i < headTextures.Length; ++i)
        {
            headTextures[i].mainTexture = null;
        }

        if (effect != null)
        {
            effect.Stop(true);
        }


        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();
        }
    }

    public void SelectPack(GameObject go, int packid)
    {
        PackPanel.SelectedGiftId = packid;
        // The buy button is disabled for packs the player already owns.
        buyPack.isEnabled = !ActivityManager.HasGift(packid);
        Gift gift = GameData.instance.GetGift(packid);
        if (gift != null)
        {
            info.text = gift.info;
            StartCoroutine(RenderPrize(gift, go));
        }
    }

    /// <summary>
    /// Pauses the effect while a dimmer is shown and resumes it when the dimmer hides.
    /// </summary>
    public void OnDimmerShow(bool isShow)
    {
        if (effect != null)
        {
            effect.Pause(isShow);
        }

    }

    IEnumerator RenderPrize(Gift gift, GameObject go)
    {
        yield return 0;

        if (chip != null)
        {
            chip.SetGift(gift.giftLevel);
        }

        // head is declared outside the loop so the clearing loop continues from the first unused
        // texture. With 2 heads and 4 textures, slots 0 and 1 load while 2 and 3 are cleared and
        // hidden; a null list hides all of them.
        int head = 0;
        List<Head> heads = CsUserLogoMgr.instance.GetGiftHeads(gift.giftLevel);
        if (heads != null)
        {
            AssetLoader loader = WindowMgr.current.loader;

            for (head = 0;
                 head < heads.Count && head < headTextures.Length;
                 ++head)
            {
                headTextures[head].gameObject.SetActive(true);
                string path = CsUserLogoMgr.instance.GetIconPath(heads[head]);
                yield return loader.Load(path);
                headTextures[head].mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
        }

        while (head < headTextures.Length)
        {
            headTextures[head].mainTexture = null;
            headTextures[head].gameObject.SetActive(false);
            ++head;
        }

        List<PrizeData> ammos = new List<PrizeData>();
        // Ordinary packs list each item once with a count of 1 and skip ids that have no item
        // data. Legendary packs show only the first item in the super weapon view.
        if (gift.isLegend == 0)
        {
            weaponList.gameObject.SetActive(true);
            spuerWeapon.gameObject.SetActive(false);

            for(int i=0;i<gift.item.Count;++i)
            {
                Item item = GameData.instance.getItem(gift.item[i]);
                if(item!=null)
                {
                    ammos.Add(new PrizeData(item.id,1));
                }
            }

            weaponList.SetDataSouce(ammos);

            yield return StartCoroutine(weaponList.RenderTask());
        }
        else
        {
            spuerWeapon.gameObject.SetActive(true);
            weaponList.gameObject.SetActive(false);

            yield return StartCoroutine(spuerWeapon.RenderTask(gift.item[0]));
        }

        // The same list is reused for the ammo prizes.
        ammos.Clear();
        // Ammo ids and counts pair up by index and the loop stops at the shorter list: 3 ids with
        // 2 counts show at most 2 prizes.
        for (int i = 0; i < gift.ammo.Count && i < gift.ammoNum.Count; ++i)
        {
			Item item = GameData.instance.getItem(gift.ammo[i]);
			if (item != null)
			{
                ammos.Add(new PrizeData(item.id, gift.ammoNum[i]));
			}
		}

        
        prizeList.SetDataSouce(ammos);

        yield return StartCoroutine(prizeList.RenderTask());

        // The effect plays only after both prize lists have finished rendering.
        effect.Play(go.transform.position, true); 
    }

    /// <summary>
    /// 购买礼包回调。
    /// </summary>
    void OnBuyPack(GameObject go)
    {   
        Gift gift = GameData.instance.GetGift(PackPanel.SelectedGiftId);

        if (gift != null)
        {
            // Players with a VipStatus below 1 get message 589 instead of a purchase.
            if (UserManager.VipStatus < 1)
            {
                Callboard.Show(589);
                return;
            }
            ActivityManager.GoBuyGift(PackPanel.SelectedGiftId, gift);
        }
        else
        {
            Callboard.Show(338);            
        }
    }

    /// <summary>
    /// 赠送礼包回调。
    /// </summary>
    void OnPresent(GameObject go)
    {        
        // Only when HasPresent is true and the gift can be bought, it records the give kind and
        // gift level, sets the dialog style, then loads the person picker.
        if (GiftManager.HasPresent())
        {
            Gift gift = GameData.instance.GetGift(PackPanel.SelectedGiftId);
            if (gift != null && UserManager.CanBuy(gift))
            {
                GiftPersonData.Set((int)GiftMgr.kGive, gift.giftLevel);
                GiftPersonDialog.style = GiftPersonDialog.Style.Present;
                DialogMgr.Load("GiftSelectPerson");
            }
        }
    }

    /// <summary>
    /// 获得礼包回调。
    /// </summary>
    void OnGetPack(GameObject go)
    {
        Callboard.Show(339);
    }

    private void Clear()
    {
        if (packCode != null)
        {
            // Resets the code field to text 340.
            packCode.text = TextPool.Get(340);
        }
    }

    /// <summary>
    /// Set data we have acquired.
    /// </summary>
    private void SetOwnTags()
    {
    }

    void OnGiftObtain(int giftid)
    {

    }

	public void OnEnable()
	{
		if (ThirdPartyDelegate.Instance.PlatForm.Equals ("$huwe")) {
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI ();
		}
	}
}
