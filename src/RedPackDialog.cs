/*
 * Dialog offering to spend exchange tickets. TryNotice queues it once tickets reach HongBaoCoupon
 * and no notice has been counted yet. Confirming opens the exchange dialog when the roulette
 * window is current. Otherwise it loads that window flagged for auto exchange. Close only hides
 * it, while confirm hides and clears it.
 */
using UnityEngine;
using com.syvanex;

public class RedPackDialog : Dialog {
    public const int HongBaoCoupon = 100;
    public GameObject close, confirm;
    public UILabel note;

    public override void Awake() {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(confirm).onClick += OnConfirm;
        note.text = TextPool.Get(651);
    }

    private void OnClose(GameObject go) {
        DialogMgr.Hide(this);
    }

    private void OnConfirm(GameObject go) {
        DialogMgr.HideAndClear(this);
        // The roulette window already shown is not rendered again: the exchange opens over it.
        if (WindowMgr.current is RoulettePanel) {
            DialogMgr.Load("ExchangeDialog");
            return;
        }
        RoulettePanel.AutoExchanged = true;
        WindowMgr.LoadWindow("RouletteWindow");
    }

    public static void TryNotice() {
        // With 99 tickets this returns early; with 100 or more the check passes.
        if (ActivityManager.exchangeTickets < RedPackDialog.HongBaoCoupon) {
            return;
        }

        if (UserPrompts.HongBaoNotices > 0) {
            return;
        }

        // Raising the counter before queueing keeps later calls from queueing the dialog again.
        ++UserPrompts.HongBaoNotices;
        DialogMgr.queueDialog("RedPack");
    }
}
