/*
 * Static helpers that post a line of text to the HUD message manager, choosing its text and color.
 * Every overload does nothing when HUDMsgManager.Instance is null, uses white unless a color is
 * given, and passes fixed 0 and -1 to AddText.
 */
using UnityEngine;

public static class Callboard {

    public static void Show(string text) {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.AddText(text, Color.white, 0, -1);
        }
    }

    public static void Show(string text, Color color) {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.AddText(text, color, 0, -1);
        }
    }

    public static void Show(int textid, Color color) {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.AddText(TextPool.Get(textid), color, 0, -1);
        }
    }

    public static void Show(int textid) {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.AddText(TextPool.Get(textid), Color.white, 0, -1);
        }
    }

    /// <summary>
    /// A call such as Show(5, Color.red) binds to the Color overload rather than this one, since a
    /// non-params match wins, while Show(5, "x") lands here.
    /// </summary>
    public static void Show(int textid, params System.Object[] paras) {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.AddText(TextPool.Get(textid, paras), Color.white, 0, -1);
        }
    }

    public static void Show(int textid, Color color, params System.Object[] paras) {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.AddText(TextPool.Get(textid, paras), color, 0, -1);
        }
    }

    public static void Clear() {
        if (HUDMsgManager.Instance != null) {
            HUDMsgManager.Instance.ClearMessage();
        }
    }
}
