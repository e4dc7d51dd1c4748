/*
 * Drives a gacha screen with three draw tiers (common, super and big), each with a single-draw and
 * a ten-draw button priced from GameData. Awake wires the buttons and caches the prices, and
 * OnEnable and OnDisable add and remove matching handlers on ActivityManager events that report
 * free-draw state and prizes. Free-draw state is kept in the price label text: the countdown
 * coroutines write the Free string there when a timer reaches zero, and the draw handlers compare
 * against that string to choose a free or a paid request. A paid draw disables the draw buttons
 * until OnGachaPrize turns them back on, either at once for an empty result or after the prize
 * animation.
 */
using UnityEngine;
using System.Collections;

 public class GachaWindow : Window {
    static string free;
    /// <summary>
    /// Minimum VIP status for showing the third capsule and the slip arrows. It starts at 12 and is
    /// replaced at the end of Awake from concept text 60000.
    /// </summary>
    static int VIP_BIG_GACHA = 12;

    /// <summary>
    /// Loaded lazily from concept 107 and cached; an empty result is fetched again on the next
    /// read. Draw handlers match price label text against this string, so it must stay identical to
    /// what the countdowns write.
    /// </summary>
    static string Free {
        get {
            if (string.IsNullOrEmpty(free)) {
                free = TextPool.GetConcept(107);
            }
            return free;
        }
    }

    #region Constants & Fields
    public UILabel commonDesc, commonFree;
    public GameObject commonCheck;
    public UISprite commonPriceIcon;
    public UILabel commonPriceValue;
    public GameObject commonDraw;
    public UISprite commonPriceIcon10;
    public UILabel commonPriceValue10;
    public GameObject commonDraw10;
    /// <summary>
    /// Taken from the commonDraw button in Awake and switched on when a free common draw becomes
    /// available.
    /// </summary>
    EffectCharger commonFreeEffect;

    public UILabel superDesc, superFree;
    public GameObject superCheck;
    public UISprite superPriceIcon1;
    public UILabel superPriceValue1;
    public GameObject superDraw1;
    public UISprite superPriceIcon10;
    public UILabel superPriceValue10;
    public GameObject superDraw10;
    EffectCharger superFreeEffect;

    public UITexture topMonth, topDaily;
    public UISprite bigPriceIcon1;
    public UILabel bigPriceValue1;
    public GameObject bigDraw1;
    public UISprite bigPriceIcon10;
    public UILabel bigPriceValue10;
    public GameObject bigDraw10;
    public EffectCharger charger;
    public BigGachaEffect bigGachaEffect;
    public Transform dragPanelTrans;
    public GameObject bigMonth, bigDaily;
    public SlipGroup slipGroup;
    private GameObject capsule3;

    /// <summary>
    /// Found under dragPanelTrans. Its CurIndex and MaxIndex feed slipGroup and the prev/next
    /// scrolling.
    /// </summary>
    UIGrid dragGrid;
    com.syvanex.data.Price priceCommon,
                           priceAdvance,
                           priceCommon10,
                           priceAdvance10,
                           priceBig1,
                           priceBig10;
    #endregion

    #region Override Methods
    public override void Awake() {
        base.Awake();

        UIEventListener.Get(commonCheck).onClick += OnCommonCheck;
        UIEventListener.Get(commonDraw).onClick += OnCommonDraw;
        UIEventListener.Get(commonDraw10).onClick += OnCommonDraw10;

        UIEventListener.Get(superCheck).onClick += OnSuperCheck;
        UIEventListener.Get(superDraw1).onClick += OnSuperDraw1;
        UIEventListener.Get(superDraw10).onClick += OnSuperDraw10;

        UIEventListener.Get(bigDraw1).onClick += OnBigDraw1;
        UIEventListener.Get(bigDraw10).onClick += OnBigDraw10;

        UIEventListener.Get(bigMonth).onClick += OnBigMonth;
        UIEventListener.Get(bigDaily).onClick += OnBigDaily;

        UIEventListener.Get(slipGroup.prev).onClick += OnPrev;
        UIEventListener.Get(slipGroup.next).onClick += OnNext;

        commonFreeEffect = commonDraw.GetComponent<EffectCharger>();
        superFreeEffect = superDraw1.GetComponent<EffectCharger>();

        // OnDragFinished is attached only here, so it fires on each page change of the drag panel.
        dragGrid = dragPanelTrans.GetComponentInChildren<UIGrid>();
        dragGrid.dragNewContentAround += OnDragFinished;

        // The visibility set here uses the default threshold of 12, because the configured value
        // is parsed only at the end of Awake. OnEnable applies it again with the parsed value.
        Transform trans = dragPanelTrans.Find("Table/Capsule3");
        if (trans != null) {
            capsule3 = trans.gameObject;
            capsule3.SetActive(UserManager.VipStatus >= VIP_BIG_GACHA);
        }

        priceCommon = GameData.instance.GachaPriceCommon;
        priceAdvance = GameData.instance.GachaPriceAdvance;
        priceCommon10 = GameData.instance.GachaPriceCommon10;
        priceAdvance10 = GameData.instance.GachaPriceAdvance10;
        priceBig1 = GameData.instance.GachaPriceBig1;
        priceBig10 = GameData.instance.GachaPriceBig10;

        GameData.SetIconPrice(commonPriceIcon, commonPriceValue, priceCommon);
        GameData.SetIconPrice(commonPriceIcon10, commonPriceValue10, priceCommon10);

        GameData.SetIconPrice(superPriceIcon1, superPriceValue1, priceAdvance);
        GameData.SetIconPrice(superPriceIcon10, superPriceValue10, priceAdvance10);

        GameData.SetIconPrice(bigPriceIcon1, bigPriceValue1, priceBig1);
        GameData.SetIconPrice(bigPriceIcon10, bigPriceValue10, priceBig10);

        charger.normlized = true;

        commonCheck.SetActive(false);
        superCheck.SetActive(false);

        {
            string times = TextPool.Get(619),
                   times10 = TextPool.Get(620);

            Transform t = null;
            t = commonDraw.transform.FindChild("Label");
            if (t != null) {
                t.GetComponent<UILabel>().text = times;
            }
            t = commonDraw10.transform.FindChild("Label");
            if (t != null) {
                t.GetComponent<UILabel>().text = times10;
            }
            
            t = superDraw1.transform.FindChild("Label");
            if (t != null) {
                t.GetComponent<UILabel>().text = times;
            }
            t = superDraw10.transform.FindChild("Label");
            if (t != null) {
                t.GetComponent<UILabel>().text = times10;
            }

            t = bigDraw1.transform.FindChild("Label");
            if (t != null) {
                t.GetComponent<UILabel>().text = times;
            }
            t = bigDraw10.transform.FindChild("Label");
            if (t != null) {
                t.GetComponent<UILabel>().text = times10;
            }
        }

        // An empty concept keeps the current value, but a non-numeric one sets the threshold to 0,
        // because int.TryParse writes 0 to its out argument on failure. The field is static, so
        // the value carries over to later instances.
        string vip = TextPool.GetConcept(60000);
        if (!string.IsNullOrEmpty(vip)) {
            int.TryParse(vip, out VIP_BIG_GACHA);
        }
    }

    /// <summary>
    /// Called by the grid after a drag settles on a page. Page 0 stops the big-gacha effect and any
    /// other page plays it, then the slip indicator is refreshed from the grid's current and max
    /// index.
    /// </summary>
    public void OnDragFinished(int contentIndex) {
        if (contentIndex == 0) {
            bigGachaEffect.Stop();
        } else {
            bigGachaEffect.Play();
        }

        slipGroup.Set(dragGrid.CurIndex, dragGrid.MaxIndex);
    }

    /// <summary>
    /// Runs on every show, so the VIP check, the free timers and the button state are rebuilt each
    /// time. The buttons start enabled even if a draw was pending when the window was hidden.
    /// </summary>
    public void OnEnable() {
        bool enable = UserManager.VipStatus >= VIP_BIG_GACHA;
        capsule3.SetActive(enable);
        slipGroup.gameObject.SetActive(enable);
        slipGroup.Set(dragGrid.CurIndex, dragGrid.MaxIndex);

        CheckFreeCommon();
        CheckFreeSuper();

        charger.Detach();
        Enable(true);

        // Each += here has a matching -= in OnDisable. Adding one without the other would leave
        // the window receiving events while hidden, or stack duplicate handlers on each show.
        ActivityManager.GachaPrize += this.OnGachaPrize;
        ActivityManager.GachaFreeCommonChanged += this.CheckFreeCommon;
        ActivityManager.GachaFreeSuperChanged += this.CheckFreeSuper;

        ActivityManager.RequestBigGach();
        // A change in the super free state also runs RenderTask again, which reloads the monthly
        // and daily top textures.
        ActivityManager.GachaFreeSuperChanged += this.GachTopDailyChanged;
    }

    public override void OnDisable() {
        base.OnDisable();

        ActivityManager.CompleteGacha();

        ActivityManager.GachaPrize -= this.OnGachaPrize;
        ActivityManager.GachaFreeCommonChanged -= this.CheckFreeCommon;
        ActivityManager.GachaFreeSuperChanged -= this.CheckFreeSuper;
        ActivityManager.GachaFreeSuperChanged -= this.GachTopDailyChanged;

        // Turns both free-draw effects off so they don't stay lit on the next show before the
        // checks run.
        EffectCharger.Changed(commonFreeEffect, false, true);
        EffectCharger.Changed(superFreeEffect, false, true);

        // Drops the texture references; RenderTask assigns them again on the next render.
        topMonth.mainTexture = null;
        topDaily.mainTexture = null;
    }

    /// <summary>
    /// The panel offset picks the effect state: an x above -256 stops it, and -256 or below plays
    /// it. When capsule3 is visible, the grid scrolls to its last page. The two top textures then
    /// load one after the other, and each is assigned only after its own load yields.
    /// </summary>
    protected override IEnumerator RenderTask() {
        if (dragPanelTrans.localPosition.x > -256) {
            bigGachaEffect.Stop();
        } else {
            bigGachaEffect.Play();
        }

        if (capsule3.activeInHierarchy) {
            if (dragGrid.CurIndex != dragGrid.MaxIndex)
                dragGrid.ScrollSmooth(dragGrid.MaxIndex);
        }

        string tmpath = GetGachaPath(GameData.TopMonthGachaId);
        yield return loader.Load(tmpath, true);

        topMonth.mainTexture = AssetLoader.getResource<Texture2D>(tmpath);

        string tdpath = GetGachaPath(GameData.TopDailyGachaId);
        yield return loader.Load(tdpath, true);

        topDaily.mainTexture = AssetLoader.getResource<Texture2D>(tdpath);
    }

    /// <summary>
    /// A gacha entry with a nonzero itemId shows that item's weapon image. An itemId of 0 falls
    /// back to the large bust of the entry's role.
    /// </summary>
    static string GetGachaPath(int gachaid) {
        var gacha = GameData.instance.GetGacha(gachaid);
        if (gacha.itemId != 0) {
            var item = GameData.instance.getItem(gacha.itemId);
            return SuperWeapon.GetPath(item);
        } else {
            return CsRoleMgr.instance.GetBigBustPath(CsRoleMgr.instance.GetRoleById(gacha.roleId));
        }
    }
    #endregion

    #region Attributes
    /// <summary>
    /// Generation counter for CommonCountDown. Each CheckFreeCommon call raises it, so earlier
    /// countdowns stop.
    /// </summary>
    int commonIndex;
    /// <summary>
    /// Restores the normal price first, which undoes any Free text, and switches the effect off.
    /// With no free common draws left it shows text 627 with 0 and the total; otherwise the
    /// countdown decides when to show Free.
    /// </summary>
    void CheckFreeCommon() {
        GameData.SetIconPrice(commonPriceIcon, commonPriceValue, priceCommon);
        EffectCharger.Changed(commonFreeEffect, false, true);

        if (ActivityManager.GachaCommonFrees < 1) {
            commonFree.text = TextPool.Get(627, new object[] { 0, ActivityManager.GachaCommonTotal });
        } else {
            StartCoroutine(CommonCountDown());
        }
    }
    
    int superIndex;
    /// <summary>
    /// Same reset as the common tier, but here the remaining time decides. A value of 0 or less
    /// makes the single super draw free at once, and anything higher starts SuperCountDown.
    /// </summary>
    void CheckFreeSuper() {
        GameData.SetIconPrice(superPriceIcon1, superPriceValue1, priceAdvance);

        int remain = ActivityManager.GachaSuperRemain;

        if (remain < 1) {
            superPriceValue1.text = Free;
            superFree.text = TextPool.GetConcept(112);
            EffectCharger.Changed(superFreeEffect, true, true);
        } else {
            EffectCharger.Changed(superFreeEffect, false, true);
            StartCoroutine(SuperCountDown());
        }
    }

    /// <summary>
    /// Skipped while a render is in progress, so repeated events during loading start no second
    /// RenderTask.
    /// </summary>
    void GachTopDailyChanged() {
        if (!IsRendering) {
            StartCoroutine(RenderTask());
        }
    }

    /// <summary>
    /// Takes a new generation number and polls the remaining time once per second. If
    /// CheckFreeCommon runs again, commonIndex moves on and this loop ends without touching the
    /// labels. For example, a first countdown holds index 1 and a second holds 2; after its next
    /// wait the first sees 2 and exits. A remaining time already at 0 skips the loop and makes the
    /// draw free straight away.
    /// </summary>
    IEnumerator CommonCountDown() {
        int index = ++commonIndex,
            remain = ActivityManager.GachaCommonRemain;

        while (index == commonIndex && remain > 0) {
            commonFree.text = TextPool.Get(626, ActivityManager.FormatShortTime(remain));
            yield return new WaitForSeconds(1);

            remain = ActivityManager.GachaCommonRemain;
        }

        // Checks the generation again so a superseded countdown never writes Free.
        if (index == commonIndex && remain < 1) {
            commonPriceValue.text = Free;
            commonFree.text = TextPool.Get(627, new object[] { ActivityManager.GachaCommonFrees, ActivityManager.GachaCommonTotal });
            EffectCharger.Changed(commonFreeEffect, true, true);
        }
    }

    /// <summary>
    /// Mirror of CommonCountDown for the super tier. It is guarded by superIndex and shows text 112
    /// instead of a free count once time runs out.
    /// </summary>
    IEnumerator SuperCountDown() {
        int index = ++superIndex,
            remain = ActivityManager.GachaSuperRemain;

        while (index == superIndex && remain > 0) {
            superFree.text = TextPool.Get(626, ActivityManager.FormatShortTime(remain));
            yield return new WaitForSeconds(1);

            remain = ActivityManager.GachaSuperRemain;
        }

        if (index == superIndex && remain < 1) {
            superPriceValue1.text = Free;
            superFree.text = TextPool.GetConcept(112);
            EffectCharger.Changed(superFreeEffect, true, true);
        }
    }
    #endregion

    #region event method
    void OnCommonCheck(GameObject go) {
        GachaListDialog.type = GachaListDialog.Type.Common;
        DialogMgr.Load("GachaListDialog");
    }

    /// <summary>
    /// Blocked until isGreenEquipCleared is set. A Free label sends HonorGacha(0) and leaves the
    /// buttons enabled. A paid draw sends HonorGacha(1) and disables the buttons until the prize
    /// event, and an unaffordable price opens the honor exchange tab instead.
    /// </summary>
    void OnCommonDraw(GameObject go) {
        if (!UserManager.isGreenEquipCleared) {
            return;
        }
        if (commonPriceValue.text.Equals(Free)) 
        {
            ActivityManager.HonorGacha(0, false);
        }
        else 
        {
            if (UserManager.CanBuy(priceCommon, 1)) {
                ActivityManager.HonorGacha(1, false);
                this.Enable(false);
            } else {
                RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
            }
        }
    }
    /// <summary>
    /// Has no free path and no isGreenEquipCleared check; it always checks priceCommon10.
    /// </summary>
    void OnCommonDraw10(GameObject go) {
        if (UserManager.CanBuy(priceCommon10, 1)) {
            ActivityManager.HonorGacha(10, false);
            this.Enable(false);
        }
        else 
        {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
        }
    }

    void OnSuperCheck(GameObject go) {
        GachaListDialog.type = GachaListDialog.Type.Super;
        DialogMgr.Load("GachaListDialog");
    }
    /// <summary>
    /// Requires a VIP status of at least 1; otherwise notice 2031 is shown. The free check reads
    /// the label text set by CheckFreeSuper or SuperCountDown.
    /// </summary>
    void OnSuperDraw1(GameObject go) {
        if (UserManager.VipStatus < 1) {
            Callboard.Show(2031);
        } else if (superPriceValue1.text.Equals(Free)) {
            ActivityManager.GemGacha(0, false);
        } else {
            if (UserManager.CanBuy(priceAdvance, 1)) {
                ActivityManager.GemGacha(1, false);
                this.Enable(false);
            } else {
                RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
            }
        }
    }
    void OnSuperDraw10(GameObject go) {
        if (UserManager.VipStatus < 1) {
            Callboard.Show(2031);
        } else if (UserManager.CanBuy(priceAdvance10, 1)) {
            ActivityManager.GemGacha(10, false);
            this.Enable(false);
        } else {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
        }
    }

    void OnBigDraw1(GameObject go) {
        BigDraw(priceBig1, 1);
    }
    void OnBigDraw10(GameObject go) { 
        BigDraw(priceBig10, 10);
    }

    /// <summary>
    /// Shared by both big buttons. times reaches BigGacha as 1 or 10, and in both cases CanBuy is
    /// asked for a quantity of 1 of the given price.
    /// </summary>
    void BigDraw(com.syvanex.data.Price price, int times) {
        if (UserManager.VipStatus < 1) {
            Callboard.Show(2031);
        } else {
            if (UserManager.CanBuy(price, 1)) {
                ActivityManager.BigGacha(times, false);
                this.Enable(false);
            } else {
                RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
            }
        }
    }

    void OnBigMonth(GameObject go) {
        GachPrizeItem.ShowDetails(GameData.TopMonthGachaId);
    }

    void OnBigDaily(GameObject go) {
        GachPrizeItem.ShowDetails(GameData.TopDailyGachaId);
    }

    /// <summary>
    /// Steps one page back from the grid's current index. The value is passed on without clamping.
    /// </summary>
    void OnPrev(GameObject go) {
        if (dragGrid != null) {
            dragGrid.ScrollSmooth(dragGrid.CurIndex - 1);
        }
    }

    void OnNext(GameObject go) {
        if (dragGrid != null) {
            dragGrid.ScrollSmooth(dragGrid.CurIndex + 1);
        }
    }
    #endregion

    #region Other
    /// <summary>
    /// A null or empty prize list only turns the buttons back on. Otherwise the prize sequence runs
    /// and turns them on when it finishes.
    /// </summary>
    void OnGachaPrize(System.Collections.Generic.IList<int> prizes) {
        if (prizes == null || prizes.Count < 1) {
            this.Enable(true);
            return;
        }

        StartCoroutine(Renderer(prizes));
    }

    /// <summary>
    /// Touches only the UIButton components. The check buttons are included even though Awake hides
    /// them.
    /// </summary>
    void Enable(bool enable) {
        commonCheck.GetComponent<UIButton>().isEnabled = enable;
        commonDraw.GetComponent<UIButton>().isEnabled = enable;
        commonDraw10.GetComponent<UIButton>().isEnabled = enable;

        superCheck.GetComponent<UIButton>().isEnabled = enable;
        superDraw1.GetComponent<UIButton>().isEnabled = enable;
        superDraw10.GetComponent<UIButton>().isEnabled = enable;

        bigDraw1.GetComponent<UIButton>().isEnabled = enable;
        bigDraw10.GetComponent<UIButton>().isEnabled = enable;
    }

    /// <summary>
    /// Hides any open dialog and waits one fixed update at a time until it is inactive, then 0.1 s
    /// more. Unless a repeated draw is in progress, the charger effect then plays with sound 61 for
    /// about 1.2 s (0.2 s plus 1 s). The buttons are turned back on before the prize dialog loads.
    /// </summary>
    IEnumerator Renderer(System.Collections.Generic.IList<int> itemids) {
        Dialog current = DialogMgr.currentDialog;
        if (current != null) {
            DialogMgr.HideAndClear(current);
            while (current.gameObject.activeInHierarchy) {
                yield return new WaitForFixedUpdate();
            }
            yield return new WaitForSeconds(0.1f);
        }

        if (!ActivityManager.GachaAgaining) {
            charger.Attach();
            yield return new WaitForSeconds(0.2f);
            AudioTools.PlayAudio(61);
            yield return new WaitForSeconds(1);
            charger.Detach();
        }
        this.Enable(true);
        
        DialogMgr.Load("GachaPrize");
    }
    #endregion
}
