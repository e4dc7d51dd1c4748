/*
 * Shows the prizes of a gacha draw one at a time, then offers a confirm button and a draw-again
 * button. The static itemids and itemstates lists are read here but never written. OnShowDialog
 * starts AnimationTask, which reveals the first prize. Each GachaItem's Complete callback goes to
 * OnItemComplete, which may open a GachaSuspend popup whose own Complete then calls ShowConfirm.
 * ShowConfirm either reveals the next slot or, after the last one, prices the again button and
 * runs DelayComfirm, which finally shows confirm.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;

public class GachaPrizeDialog : Dialog {
    public GameObject confirm;
    public GachaItem itemOnly;
    public GameObject itemPanel;
    public GachaItem[] itemGroup;

    public EffectCharger effectOnly;
    public EffectCharger effectGroup;
    public GameObject again;
    public UILabel againLabel;
    public UISprite againCurrency;
    public UILabel againPrize;
    public GameObject discount;
    public GachaSuspend suspend;
    public GameObject suspendNoRemind;
    public GachaSuspend suspendRole;
    public GameObject gainPointObj;
	public UILabel gainPointLbl;
    /// <summary>
    /// Ids of the drawn gacha entries. The count chooses the single or group layout and the 1-draw
    /// or 10-draw price.
    /// </summary>
    public static IList<int> itemids = new List<int>();
	/// <summary>
	/// Matched to itemids by index. State 1 or 2 picks the prompt text in OnItemComplete and keeps
	/// the id in DelayComfirm's filter.
	/// </summary>
	public static IList<int> itemstates = new List<int>();
    private Price priceCommon;
    private Price priceAdvance;
    private Price priceCommon10;
    private Price priceAdvance10;
    private Price priceBig1;
    private Price priceBig10;
    private Color oldColor;
    private EffectCharger effectCharger;
    /// <summary>
    /// When false, OnItemComplete skips every popup. It is reset to true by OnShowDialog and
    /// OnDisable.
    /// </summary>
    private bool suspendRemind = true;

    /// <summary>
    /// Added to a slot's local position to give the popup's start point. The popup then tweens from
    /// there to zero.
    /// </summary>
    readonly Vector3 localPosition = new Vector3(0, -50f, 0);

    public override void Awake() {
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(again).onClick += OnAgain;
        UIEventListener.Get(suspendNoRemind).onClick += OnNoRemind;

        priceCommon = GameData.instance.GachaPriceCommon;
        priceAdvance = GameData.instance.GachaPriceAdvance;
        priceCommon10 = GameData.instance.GachaPriceCommon10;
        priceAdvance10 = GameData.instance.GachaPriceAdvance10;
        priceBig1 = GameData.instance.GachaPriceBig1;
        priceBig10 = GameData.instance.GachaPriceBig10;

        effectCharger = gameObject.GetComponent<EffectCharger>();
        effectGroup.offset = Vector3.zero;

        suspend.gameObject.SetActive(false);
        suspendRole.gameObject.SetActive(false);
        suspendNoRemind.SetActive(false);
        gainPointObj.SetActive(false);

        effectOnly.normlized = true;

        // Falls back to a child named "Tag" under the again button. It can still be null, so every
        // later use checks for null.
        if (discount == null) {
            Transform tf = again.transform.FindChild("Tag");
            if (tf != null) {
                discount = tf.gameObject;
            }
        }
    }

    /// <summary>
    /// Set once a repeat draw is requested, and cleared only by OnEnable or OnDisable. While set,
    /// it blocks both another request and OnConfirm.
    /// </summary>
    bool againing = false;

    readonly LinkedList<int> pieceIds = new LinkedList<int>();

    public override void OnEnable() {
		base.OnEnable();
        againing = false;
        pieceIds.Clear();

        // Keeps the dimmer colour so OnDisable can restore it, then sets alpha to 220/256, about
        // 0.86.
        UISprite sprite = UIDimmer.instance.background.GetComponent<UISprite>();
        oldColor = sprite.color;
        sprite.color = new Color(1, 1, 1, 220 / 256f);
        ClearProps();
        // Unsubscribed in OnDisable, so the static event stops reaching this dialog once it is
        // closed.
        Strengthener.GunFusion += OnGunFusion;
    }

    public override void OnDisable() {
        effectOnly.Detach();
        effectGroup.Detach();
        EffectCharger.Changed(effectCharger, false, true);
        base.OnDisable();

        UISprite sprite = UIDimmer.instance.background.GetComponent<UISprite>();
        sprite.color = oldColor;

        suspendRemind = true;
        againing = false;
        pieceIds.Clear();
        Strengthener.GunFusion -= OnGunFusion;
    }

    public void OnShowDialog() {
        // Slot 0 is rendered by AnimationTask, so ShowConfirm's first increment moves on to slot
        // 1.
        gachaIndex = 0;
        suspendRemind = true;
        ClearProps();
        StartCoroutine(AnimationTask());
    }

    void ClearProps() {
        confirm.SetActive(false);
        again.SetActive(false);
        itemOnly.gameObject.SetActive(false);
        itemPanel.SetActive(true);
        gainPointObj.SetActive(false);
        for (int i = 0; i < itemGroup.Length; ++i) {
            itemGroup[i].gameObject.SetActive(false);
        }
    }

    IEnumerator AnimationTask() {
        EffectCharger.Changed(effectCharger, true, true);
        AudioTools.PlayAudio(57);
        yield return new WaitForSeconds(1.0f);
        // The reward-point banner and its extra 0.5 s wait only appear once green equipment is
        // cleared.
        if (UserManager.isGreenEquipCleared) {
            var rarity = GameData.instance.GetGachaRP(ActivityManager.GachaTypeing, itemids.Count);
            gainPointLbl.text = TextPool.Get(635, rarity.rPoint);
            gainPointObj.SetActive(true);
            gainPointObj.transform.localScale = Vector3.zero;
            TweenScale.Begin(gainPointObj, 0.25f, Vector3.zero, Vector3.one);
            yield return new WaitForSeconds(0.5f);
        }
        // Both branches read itemids[0], so itemids must not be empty here. One id uses the
        // standalone itemOnly view, and any other count starts at group slot 0.
        if (itemids.Count == 1) {
            effectOnly.Attach();
            itemPanel.SetActive(false);
            if (discount != null) {
                discount.gameObject.SetActive(false);
            }
            itemOnly.gameObject.SetActive(true);
            itemOnly.Render(itemids[0], 0f);
            itemOnly.Complete = OnItemComplete;
        } else {
            itemPanel.SetActive(true);
            itemOnly.gameObject.SetActive(false);

            if (discount != null) {
                discount.gameObject.SetActive(true);
            }

            for (int i = 0; i < itemGroup.Length; ++i) {
                itemGroup[i].gameObject.SetActive(false);
            }
            itemGroup[0].gameObject.SetActive(true);
            itemGroup[0].Render(itemids[0], 0f);
            itemGroup[0].Complete = OnItemComplete;
        }
    }

    int gachaIndex = 0;

    /// <summary>
    /// Runs as each prize finishes revealing. An item with a research Part opens the item popup,
    /// and a type-3 entry whose role exists opens the role popup. Both popups report back through
    /// ShowConfirm, so the next prize waits until the popup closes.
    /// </summary>
    void OnItemComplete(GachaItem gachaitem, GemGacha gacha) {
        if (suspendRemind && gacha != null) {
            Item item = GameData.instance.getItem(gacha.itemId);
            if (item != null) {
                Part part = ResearchData.GetPart(item.id);
                if (part != null) {
					string outPut = string.Empty;
					// A state other than 1 or 2, or an index past itemstates, leaves outPut empty,
					// and Render then skips the description step.
					if (0 <= gachaIndex && gachaIndex < itemstates.Count) {
						switch (itemstates[gachaIndex]) {
						case 1:
							outPut = TextPool.Get(633, new object[]{ item.star, item.name });
							break;
						case 2:
							outPut = TextPool.Get(632, new object[]{ item.star, item.name, part.outPutParts });
							break;
						}
					}
                    suspend.gameObject.SetActive(true);
                    suspend.Complete = ShowConfirm;
					StartCoroutine(suspend.Render(localPosition + gachaitem.cachTrans.localPosition, gacha.itemId, outPut));
                    return;
                }
            }
            if (gacha.type == 3) {
                Role actor = CsRoleMgr.instance.GetRoleById(gacha.roleId);
                if (actor != null) {   
                    suspendRole.gameObject.SetActive(true);
                    suspendRole.Complete = ShowConfirm;
                    StartCoroutine(suspendRole.RenderRole(localPosition + gachaitem.cachTrans.localPosition, actor));
                    return;
                }
            }
        }
        // Reached when reminders are off, gacha is null, or neither popup applies.
        ShowConfirm();   
    }

    void ShowConfirm() {
        // With 10 ids and 10 slots, calls 1 to 9 render slots 1 to 9, and the tenth call reaches
        // 10 and falls through. With one id, the first call goes straight to UpdateAgain. Ids
        // beyond itemGroup.Length are never shown.
        ++gachaIndex;
        if (gachaIndex < itemids.Count && gachaIndex < itemGroup.Length) {
            itemGroup[gachaIndex].gameObject.SetActive(true);
            itemGroup[gachaIndex].Render(itemids[gachaIndex], 0f);
            itemGroup[gachaIndex].Complete = OnItemComplete;
            return;
        }
        UpdateAgain();

        StartCoroutine(DelayComfirm(0.15F));
    }

    IEnumerator DelayComfirm(float delay) {
        // The wait is always 1/20 s, whatever value is passed in.
        delay = 1 / 20F;
        float cachedDelay = delay;
        yield return new WaitForSeconds(cachedDelay);
        var uiGachaType = GameData.instance.uiGachaType;
        var uiGachaTypeItem = uiGachaType.Find(item => ActivityManager.GachaTypeing == item.gachaType);
        // With no states, every id counts as state 2 and all ids are kept. Otherwise only ids in
        // state 1 or 2 are kept. Ids past the end of itemstates count as state 2.
        var filteredStates = itemstates.Count > 0 ? itemstates : itemids.Select(item => 2).ToList();
        var filteredIds = itemstates.Count == 0 ? GachaPrizeDialog.itemids : GachaPrizeDialog.itemids.Where((item, index) => { return (index >= filteredStates.Count || filteredStates[index] == 1 || filteredStates[index] == 2); }).ToList();
        if (filteredIds.Count > 0) {
            // Counts kept prizes whose star equals the current type's five-star or four-star
            // level. For example, ten prizes with one four-star give 1, which is under 2, so the
            // flag becomes true before the save.
            var gachaCount = (from itemid in filteredIds 
                              select GameData.instance.getItem(GameData.instance.GetGacha(itemid).itemId)
                              into item where item != null && (item.star == uiGachaTypeItem.fiveStarLevel || item.star == uiGachaTypeItem.fourStarLevel)
                              select item).Count();
            RookieManager.GachaButtonNew = gachaCount < 2;
        }
        GameData.instance.SaveLocalData(DataType.RookieData);
        delay = 1 / 20F;
        // Waits a further 0.05 s frame by frame, then clears the flag, shows confirm and stops the
        // charge effect.
        while (delay > 0) {
            delay -= Time.deltaTime;
            yield return null;
        }
        RookieManager.GachaButtonNew = false;
        confirm.SetActive(true);
        EffectCharger.Changed(effectCharger, false, true);
    }

    void OnConfirm(GameObject go) {
        // Ignored while a repeat draw is pending, so the dialog cannot be hidden under it.
        if (againing) return;
        DialogMgr.Hide(this, false);
        ActivityManager.CompleteGacha();
        UserManager.CheckTriggerEquip();
    }

    void OnAgain(GameObject go) {
        // Each tier checks the 1-draw or 10-draw price. Any other count never qualifies and opens
        // recharge instead. A shortage opens ExchangeHonor for Low and Recharge for the other
        // tiers. The againing check sits inside the affordable branch, so a shortage still opens
        // recharge.
        if (!UserManager.isGreenEquipCleared) return;
        int count = itemids.Count;
        switch (ActivityManager.GachaTypeing) {
            case GachaType.Low:
                if ((count == 1 && UserManager.CanBuy(priceCommon, 1))
                  || (count == 10 && UserManager.CanBuy(priceCommon10, 1))) {
                    if (againing) return;
                    againing = true;
                    ActivityManager.HonorGacha(count, true);
                } else {
                    RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
                }
                break;
            case GachaType.Mid:
                if ((count == 1 && UserManager.CanBuy(priceAdvance, 1))
                    || (count == 10 && UserManager.CanBuy(priceAdvance10, 1))) {
                    if (againing) return;
                    againing = true;
                    ActivityManager.GemGacha(count, true);
                } else {
                    RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
                }
                break;
            case GachaType.High:
                if ((count == 1 && UserManager.CanBuy(priceBig1, 1))
                    || (count == 10 && UserManager.CanBuy(priceBig10, 1))) {
                    if (againing) return;
                    againing = true;
                    ActivityManager.BigGacha(count, true);
                } else {
                    RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
                }
                break;
        }
    }

    void OnNoRemind(GameObject go) {
        // Finished runs on both popups. The open one hands control to ShowConfirm, and the other
        // one has no Complete set, so it only deactivates.
        suspendRemind = false;
        suspend.Finished();
        suspendRole.Finished();
    }

    void UpdateAgain() {
        
        againLabel.text = TextPool.Get(itemids.Count == 1 ? 628 : 629);

        // Uses the same type and count to price mapping as OnAgain. Any count other than 1 shows
        // the 10-draw price.
        int count = itemids.Count;
        switch (ActivityManager.GachaTypeing) {
            case GachaType.Low:
                GameData.SetIconPrice(againCurrency, againPrize, count==1 ? priceCommon:priceCommon10, 1);
                break;
            case GachaType.Mid:
                GameData.SetIconPrice(againCurrency, againPrize, count == 1 ? priceAdvance : priceAdvance10, 1);
                break;
            case GachaType.High:
                GameData.SetIconPrice(againCurrency, againPrize, count == 1 ? priceBig1 : priceBig10, 1);
                break;
        }
    }

    void OnGunFusion(int pieceid) {
        // Adds the item of the piece's fusion recipe to the "Fusion" modal, and does nothing if
        // the modal fails to load.
        Fusion fusion = GameData.instance.GetFusion(pieceid);
        GunFusionDialog gunFusion = (GunFusionDialog)ModalMgr.Load("Fusion");
        if (gunFusion != null) {
            gunFusion.Append(fusion.itemId);
        }
    }
}
