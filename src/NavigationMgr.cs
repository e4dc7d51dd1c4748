/*
 * Drives the navigation toolbar. Each button opens the window named after it plus Window, and the
 * button matching the current window starts out selected. OnPressed handles press and release
 * separately, keeps lastSelected shown as pressed and places a highlight effect over the chosen
 * button. While enabled it listens to dimmer and form events to hide or show that effect, to
 * recharge events to toggle the sale marker, and to friend and society request events to set
 * socialFlag; OnDisable removes the same handlers.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class NavigationMgr : IToolbar {
    public GameObject effect;    //单个图标被点中时候的特效
    /// <summary>
    /// Instance of effect placed over the last pressed button; the previous instance is destroyed
    /// before a new one is made, so at most one exists.
    /// </summary>
    private GameObject createdEffect;
    public GameObject onSale;  //5折促销

    public FlagHolder socialFlag;
    /// <summary>
    /// Window names that have no button of their own and select the Battle button instead.
    /// </summary>
    public string[] WindowBattles;
    
    public override void OnAction(GameObject sender) {
        StringBuilder nameStr = new StringBuilder(sender.name);
        // For example, a button named Shop loads ShopWindow.
        WindowMgr.LoadWindow(nameStr.Append("Window").ToString());
    }

    public void Start() {
        Window curWindow = WindowMgr.current;
        if (curWindow == null) {
            curWindow = WindowMgr.LoadWindow("MainWindow");
        }
        string curName = curWindow.name;
        // Keeps the name up to its first Window, so MainWindow gives Main, which is then looked up
        // as a button key.
        string onShow = curName.Substring(0, curName.IndexOf("Window", System.StringComparison.Ordinal));
        if (!TrySelectButton(onShow)) {
            if (WindowBattles != null && System.Array.IndexOf(WindowBattles, curName) != -1) {
                TrySelectButton("Battle");
            }
        }
    }

    public void OnEnable() {
        BaseDimmer.dimmerShow += OnDimmerShow;
        FormMgr.FormShow += OnDimmerShow;
        RechargeData.DiscountChanged += OnDiscountChanged;
        RechargeManager.SaleNoticed += OnDiscountChanged;
        RechargeManager.SaleChanged += OnSaleChanged;
        // Called once so the sale marker matches the current state without waiting for an event.
        OnDiscountChanged();

        FlagHolder.Changed(socialFlag, FriendManager.HasRequest || SocietyManager.HasRequest);
        FriendManager.onRequestListChanged += OnFriendRequestChanged;
        SocietyManager.onRequestChanged += OnClanRequestChanged;
    }

    private bool IsOpen(GameObject sender, bool prompt) {
        // Only Shop and UpgradeList are gated, and UpgradeList is checked under the Enhance key;
        // every other button counts as open.
        if ("Shop" == sender.name) {
            if (!Deblocker.CheckOpen(sender.name, prompt)) {
                return false;
            }
        }

        if (sender.name.Equals("UpgradeList")) {
            if (!Deblocker.CheckOpen("Enhance", prompt)) {
                return false;
            }
        }

        return true;
    }

    private bool TrySelectButton(string btnName) {
        UIImageButton btn;
        if (ToolbarButtons.TryGetValue(btnName, out btn)) {
            lastSelected = btn;
            btn.isPressed = true;
            return true;
        }
        return false;
    }

    private void OnDiscountChanged() {
        // Shown for a discount status of 1 or whenever any sale item exists.
        onSale.SetActive(RechargeData.DiscountStatus == 1 || RechargeManager.containsSaleItems());
    }
    private void OnSaleChanged(int shopitemid) {
        OnDiscountChanged();
    }

    private void OnDimmerShow(bool pause) {
        //如果dialog消失，应判断还没有其他的dlg显示
        if (!pause) {
            if (UIDimmer.instance != null && UIDimmer.instance.isShowed) {
                return;
            }
            if (ModalDimmer.instance != null && ModalDimmer.instance.isShowed) {
                return;
            }
            if (!FormMgr.IsEmpty) {
                return;
            }
        }
        if (createdEffect != null) {
            createdEffect.SetActive(!pause);
        }
    }

    public override void OnPressed(GameObject sender) {
        if (UserManager.userInfo == null) {
            return;
        }

        UIImageButton btn = sender.GetComponent<UIImageButton>();
        // The prompt flag follows the press state, so the check may prompt on press but stays
        // silent on release.
        if (!IsOpen(sender, btn.isPressed)) {
            return;
        }

        // isPressed true means the touch went down; false means it was released.
        if (btn.isPressed) {
            //如果正在切换界面，动画未播放完毕，不响应点击
            if (WindowMgr.isAnimationPlaying) {
                btn.isPressed = false;
                return;
            }
            // Pressing the already selected, held button again does nothing, so the effect is not
            // rebuilt.
            if (lastSelected == btn && btn.holdPressed) {
                return;
            }
            if (lastSelected != null) {
                lastSelected.isPressed = false;
            }
            lastSelected = btn;
            if (!UIRoot.isManualHeightModified) {
                if (createdEffect != null) {
                    Destroy(createdEffect);
                }
                // The effect is offset one unit along negative z from the button and takes the
                // button's rotation.
                createdEffect = (GameObject)Instantiate(effect,
                    sender.transform.position + Vector3.back, sender.transform.rotation);
            }
        } else {
            //如果正在切换界面，动画未播放完毕，不响应点击
            if (WindowMgr.isAnimationPlaying) {
                btn.isPressed = false;
                return;
            }
            if (lastSelected != null) {
                // On release the selected button's pressed look is restored before the action
                // runs, so the selection stays visible.
                lastSelected.isPressed = true;
            }
            OnAction(sender);
        }
    }

    public void SetEnableState(bool state) {
        foreach (KeyValuePair<string, UIImageButton> pair in ToolbarButtons) {
            pair.Value.isEnabled = state;
        }
    }

    public void OnDisable() {
        BaseDimmer.dimmerShow -= OnDimmerShow;
        FormMgr.FormShow -= OnDimmerShow;
        RechargeData.DiscountChanged -= OnDiscountChanged;
        RechargeManager.SaleNoticed -= OnDiscountChanged;
        RechargeManager.SaleChanged -= OnSaleChanged;
        if (createdEffect != null) {
            DestroyImmediate(createdEffect);
        }
        FlagHolder.Changed(socialFlag, false);
        FriendManager.onRequestListChanged -= OnFriendRequestChanged;
        SocietyManager.onRequestChanged -= OnClanRequestChanged;
    }

    private void OnFriendRequestChanged(FriendStatus status, bool add) {
        
        // The flag is set while either friend or society requests are pending; the event arguments
        // are not used.
        FlagHolder.Changed(socialFlag, FriendManager.HasRequest || SocietyManager.HasRequest);
    }
    private void OnClanRequestChanged() {
        FlagHolder.Changed(socialFlag, SocietyManager.HasRequest || FriendManager.HasRequest);
    }
}
