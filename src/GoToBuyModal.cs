/*
 * Offers five buttons. One closes the modal, and the others jump to a purchase screen: the packs
 * panel of ActivityForm, the full-screen roulette, the shop or the week-card window. Each jump
 * first calls ClearDialogsAndModals, so no queued modal or dialog is left over the new screen.
 */
using UnityEngine;

/// <summary>
/// 前往购买对话框
/// </summary>
public class GoToBuyModal : BaseModal {

    #region 元素
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject close;

    /// <summary>
    /// 礼包按钮
    /// </summary>
    public GameObject pack;

    /// <summary>
    /// 转盘按钮
    /// </summary>
    public GameObject roulette;

    /// <summary>
    /// 商店按钮
    /// </summary>
    public GameObject shop;

    /// <summary>
    /// 周卡按钮
    /// </summary>
    public GameObject card;
    #endregion

    #region 基础方法
    public override void Awake() {
        base.Awake();
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(pack).onClick += OnPack;
        UIEventListener.Get(roulette).onClick += OnRoulette;
        UIEventListener.Get(shop).onClick += OnShop;
        UIEventListener.Get(card).onClick += OnCard;
    }
    #endregion



    void OnClose(GameObject go) {
        ModalMgr.Hide(this);
    }

    void OnPack(GameObject go) {
        ClearDialogsAndModals();

        // The packs panel is rendered and shown only if ActivityForm is found; otherwise the click
        // just leaves everything cleared.
        var activityForm = WindowMgr.GetWindow("ActivityForm") as ActivityForm;
        if (activityForm != null)
        {
            activityForm.Render(ActivityForm.PanelType.Packs);
            WindowMgr.Show(activityForm, true);
        }
    }

    void OnRoulette(GameObject go) {
        ClearDialogsAndModals();
        MainUI.mainUI.ShowInFullScreen("RouletteWindow");
    }

    void OnShop(GameObject go) {
        ClearDialogsAndModals();
        WindowMgr.LoadWindow("ShopWindow");
    }

    void OnCard(GameObject go) {
        ClearDialogsAndModals();
        WindowMgr.LoadWindow("WeekCardWindow");
    }

    /// <summary>
    /// Used by all four purchase jumps. It empties ModalMgr and the dialog queue, then hides this
    /// modal and whatever dialog is current.
    /// </summary>
    void ClearDialogsAndModals() {
        ModalMgr.Clear();
        DialogMgr.ClearQueue();
        ModalMgr.Hide(this);

        DialogMgr.Hide(DialogMgr.currentDialog, false);
    }
}
