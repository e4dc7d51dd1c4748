/*
 * Keeps one dialog on screen at a time and queues the rest. Awake indexes child Dialogs by name
 * into a static map. queueDialog shows a dialog at once when none is active and auto-pop is on,
 * and otherwise stores it; Load shows one regardless of the queue. Hide closes the active dialog
 * through UIWindow and subscribes onDialogHide, which deactivates the closed object and calls
 * PopDialog to show the next queued entry. A QueuedDialog that still has data after PopNext is
 * re-rendered or moved to the queue front instead of ending. All of this state is static.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// dialog相当于表示一个大型界面，切换时因为需要特效，所以只能保持一个dialog显示
/// 而dimmer类型的提示框，等同于一个form，与本类无关
/// 比如购买界面需要处理购买前，购买后的成败情况。
/// 切换购买界面时，可能会弹出提单败的提示
/// 这时提示消失，应该回到购买界面，而不是隐藏当前购买界面
/// 只有当所有奖励提示都显示完毕后，才能关闭整个购买界面
/// 切换的dimmer管理，在windowMgr中处理。
/// </summary>
public class DialogMgr : MonoBehaviour {
    /// <summary>
    /// Keyed by GameObject name; filled in Awake and read by queueDialog, Get and Load.
    /// </summary>
    private static readonly Dictionary<string, Dialog> dialogMap = new Dictionary<string, Dialog>();
    //当前正在显示的dialog
    private static Dialog activeDialog;
    //是否允许当前dialog关闭后，自将队列中的后一个dialog弹出
    private static bool autoQueuePop = true;
    /// <summary>
    /// PopDialog shows the front entry next; priority requests and re-queued QueuedDialogs go to
    /// the front, everything else to the back.
    /// </summary>
    private static readonly LinkedList<Dialog> queuedDialogs = new LinkedList<Dialog>();
    public static event System.Action dialogClosed;

    public static void Release() {
        // Only the name map is cleared; activeDialog and queuedDialogs keep their contents.
        dialogMap.Clear();
    }

    public void Awake() {
        // Passing true includes inactive children, so hidden dialogs are registered too; when two
        // dialogs share a name, only the last one found is kept.
        Dialog[] dialogs = gameObject.GetComponentsInChildren<Dialog>(true);
        foreach (Dialog dlg in dialogs) {
            dialogMap[dlg.name] = dlg;
        }
    }

    public void Start() {
        //因为需要用到uidimmer，所以应该在该组件后创建
        gameObject.AddComponent<PromptMgr>();
    }

    public static Dialog currentDialog {
        get { return activeDialog; }
    }

    /// <summary>
    /// 如果需要的dialog不是当前正在显示的，则加入帮队列，否则什么都不做。
    /// 如果当前没有显示任何窗口，则直接显示该窗口
    /// </summary>
    public static Dialog queueDialog(string dialogName, bool priority = false) {
        //如果与当前对话框相同，则后续的打开会重置对话框状态
        if (activeDialog != null && activeDialog.name.Equals(dialogName)) {
            // Returns the active dialog unchanged, without showing it again or queueing it.
            return activeDialog;
        }
        Dialog dialog;
        if (!dialogMap.TryGetValue(dialogName, out dialog) || dialog == null) {
            // An unknown name, or an entry whose object has been destroyed, yields null and
            // nothing is queued.
            return null;
        }
        //允许队列结束后自动弹出，且当前没有窗口得显示
        if (activeDialog == null && AutoQueuePop) {
            //没有需要显示的dialog
            UIPanel panel = dialog.GetComponent<UIPanel>();
            UIWindow.Show(panel);
            activeDialog = dialog;
            if (ChatContainer.instance != null) {
                ChatContainer.instance.ForceHide();
            }
        } else if (priority) {
            // Priority puts the dialog ahead of everything already waiting; for example, queue [A,
            // B] becomes [C, A, B].
            queuedDialogs.AddFirst(dialog);
        } else {
            queuedDialogs.AddLast(dialog);
        }
        return dialog;
    }

    /// <summary>
    /// Takes the instance directly and has no priority option, so when it cannot show at once it
    /// always appends.
    /// </summary>
    public static void queueDialog(Dialog dialog) {
        //如果与当前对话框相同，则后续的打开会重置对话框状态
        if (activeDialog == dialog) {
            return;
        }
        if (activeDialog == null && AutoQueuePop) {
            UIPanel panel = dialog.GetComponent<UIPanel>();
            UIWindow.Show(panel);
            activeDialog = dialog;
            if (ChatContainer.instance != null) {
                ChatContainer.instance.ForceHide();
            }
        } else {
            queuedDialogs.AddLast(dialog);
        }
    }

    /// <summary>
    /// 获取Dialog实例
    /// </summary>
    public static Dialog Get(string dialogName) {
        Dialog dialog;
        if (!dialogMap.TryGetValue(dialogName, out dialog) || dialog == null) {
            return null;
        }
        return dialog;
    }

    /// <summary>
    /// 忽略队列，直接显示dialog
    /// </summary>
    public static Dialog Load(string dialogName) {
        //如果与当前对话框相同，则后续的打开会重置对话框状态
        if (activeDialog != null && activeDialog.name.Equals(dialogName)) {
            return activeDialog;
        }
        Dialog dialog;
        if (!dialogMap.TryGetValue(dialogName, out dialog) || dialog == null) {
            return null;
        }
        //没有需要显示的dialog
        UIPanel panel = dialog.GetComponent<UIPanel>();
        // Shows the dialog even when another one is active, and leaves the queue untouched.
        UIWindow.Show(panel);
        activeDialog = dialog;
        if (ChatContainer.instance != null) {
            ChatContainer.instance.ForceHide();
        };
        return dialog;
    }

    /// <summary>
    /// 忽略队列，直接显示dialog
    /// </summary>
    public static void Load(Dialog dialog) {
        //如果与当前对话框相同，则后续的打开会重置对话框状态
        if (activeDialog == dialog) {
            return;
        }
        //没有需要显示的dialog
        UIPanel panel = dialog.GetComponent<UIPanel>();
        UIWindow.Show(panel);
        activeDialog = dialog;
        if (ChatContainer.instance != null) {
            ChatContainer.instance.ForceHide();
        }
    }

    /// <summary>
    /// 当dialog为空时，隐藏当前dialog
    /// 否则尝试关闭指定的dialog
    /// </summary>
    public static void Hide(Dialog dialog = null, bool force=false) {
        // With no argument this closes whatever is active; with an argument it acts only if that
        // dialog is the active one.
        if ((dialog != null && activeDialog != dialog) || activeDialog == null) {
            return;
        }

        //如果使用了队列处理器，则确定是否需要进入下一阶段
        QueuedDialog qDialog = activeDialog as QueuedDialog;
        //如果是队列管理器，且还有未处理的请求，则重新执行选中的dialog，否则对话结束
        if (qDialog != null) {
            // When others are waiting, a QueuedDialog with more data is moved to the queue front
            // and rendered, and is still closed below; after the hide animation, PopDialog takes
            // it from the front and shows it again before the others.
            if (queuedDialogs.Count > 0) {
                if (qDialog.PopNext()) {
                    // Its data left shows before the dialogs queued behind it.
                    if (queuedDialogs.First.Value != qDialog) queuedDialogs.AddFirst(qDialog);
                    //立刻渲染，使得队列首的dlg获得较高的优先级渲染
                    if (queuedDialogs.First.Value == qDialog) {
                        qDialog.StartCoroutine(qDialog.Render());
                    }
                }
            } else if (qDialog.PopNext()) {
                qDialog.StartCoroutine(qDialog.Render());
                return;
            }
        }
        // Subscribing before Close lets onDialogHide run when the hide animation ends.
        UIWindow.onAnimationHide += onDialogHide;
        UIWindow.Close(false);
        activeDialog = null;
    }

    /// <summary>
    /// 判断是否有dialog可显示
    /// </summary>
    public static bool isShow() {
        return activeDialog != null || queuedDialogs.Count > 0;
    }

    /// <summary>
    /// 根据名称隐藏dialog
    /// </summary>
    public static void Hide(string dialogName) {
        // Does nothing if no dialog is active or the active one has a different name.
        if (activeDialog == null || !dialogName.Equals(activeDialog.name)) {
            return;
        }

        //如果使用了队列处理器，则确定是否需要进入下一阶段
        QueuedDialog qDialog = activeDialog as QueuedDialog;
        //如果是队列管理器，且还有未处理的请求，则重新执行选中的dialog，否则对话结束
        if (qDialog != null) {
            if (queuedDialogs.Count > 0) {
                if (qDialog.PopNext()) {
                    // Its data left shows before the dialogs queued behind it.
                    if (queuedDialogs.First.Value != qDialog) queuedDialogs.AddFirst(qDialog);
                    //立刻渲染，使得队列首的dlg获得较高的优先级渲染
                    if (queuedDialogs.First.Value == qDialog) {
                        qDialog.StartCoroutine(qDialog.Render());
                    }
                }
            } else if (qDialog.PopNext()) {
                qDialog.StartCoroutine(qDialog.Render());
                return;
            }
        }
        UIWindow.onAnimationHide += onDialogHide;
        UIWindow.Close(false);
        activeDialog = null;
        // Unlike Hide(Dialog), this overload raises dialogClosed after the active dialog is
        // cleared.
        if (dialogClosed != null) {
            dialogClosed();
        }
    }

    /// <summary>
    /// 清空当前请求队列，之后dialog将无法自动continue
    /// </summary>
    public static void ClearQueue() {
        // The active dialog stays shown, but closing it will not bring up anything else.
        queuedDialogs.Clear();
    }

    /// <summary>
    /// 清空后直接隐藏当前窗口
    /// </summary>
    public static void HideAndClear(Dialog dlg) {
        queuedDialogs.Clear();
        Hide(dlg);
    }

    public static bool AutoQueuePop {
        get { return autoQueuePop; }
        set {
            autoQueuePop = value;
            // Turning auto-pop back on while nothing is active immediately shows the next queued
            // dialog.
            if (autoQueuePop && activeDialog == null) {
                PopDialog();
            }
        }
    }

    public static bool IsEmpty {
        // Always the negation of isShow.
        get { return activeDialog == null && !(queuedDialogs.Count > 0); }
    }

    private static void onDialogHide(GameObject dlgObj) {
        // The handler removes itself because it is added again on every hide, which keeps it to
        // one run per Close.
        UIWindow.onAnimationHide -= onDialogHide;
        NGUITools.SetActive(dlgObj.gameObject, false);
        PopDialog();
    }

    private static void PopDialog() {
        //判断是否有排队等待的dialog
        while (queuedDialogs.Count > 0) {
            Dialog dialog = queuedDialogs.First.Value;
            queuedDialogs.RemoveFirst();
            if (dialog == null) {
                continue;
            }
            // Load sets activeDialog, so any later queueDialog call queues behind it.
            Load(dialog);
            break;
        }
    }
}
