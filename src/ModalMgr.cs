using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps every BaseModal found under this object, keyed by GameObject name, and shows one at a
/// time. Load swaps the active modal and fades it in. Hide fades the active modal out, and
/// TriggerHide then deactivates it and pulls the next name off a FIFO queue. All state is static,
/// so it is shared by every caller.
/// </summary>
public class ModalMgr : MonoBehaviour
{
    private static readonly Dictionary<string, BaseModal> modalMap = new Dictionary<string, BaseModal>();
    private static BaseModal activeModal;
    private static readonly LinkedList<string> queues = new LinkedList<string>();
    public static BaseModal currentDialog
    {
        get
        {
            return activeModal;
        }
    }

    public static bool IsEmpty
    {
        get
        {
            return activeModal == null;
        }
    }

    public void Awake()
    {
        // Passing true includes inactive children. If two modals share a name, the later one
        // replaces the earlier.
        BaseModal[] array = gameObject.GetComponentsInChildren<BaseModal>(true);
        foreach (BaseModal modal in array)
        {
            modalMap[modal.name] = modal;
        }
    }

    public static void Release()
    {
        modalMap.Clear();
    }

    public static BaseModal Load(string modalName)
    {
        // Asking for the modal that is already shown returns it without restarting the fade.
        if (activeModal != null && activeModal.name.Equals(modalName))
        {
            return activeModal;
        }

        BaseModal dialog = null;

        if (!modalMap.TryGetValue(modalName, out dialog) || dialog == null)
        {
            return null;
        }

        // The previous modal is switched off at once, with no fade, and anything waiting for its
        // hide tween never runs.
        if (activeModal != null)
        {
			activeModal.gameObject.SetActive(false);
        }

        activeModal = dialog;
        GameObject modalObject = dialog.gameObject;
        modalObject.SetActive(true);
        TweenAlpha tweener = TweenAlpha.Begin(modalObject, 0.3f, 0f, 1);
        tweener.onFinished += TriggerShow;
        return dialog;
    }

    /// <summary>
    /// Shows the modal right away only when nothing is showing and nothing is waiting. Otherwise it
    /// appends the name unless it is already queued, so repeated calls queue it once.
    /// </summary>
    public static void Queue(String modalName)
    {
        if (queues.Count < 1 && activeModal == null)
        {
            Load(modalName);
            return;
        }

        if (queues.Find(modalName) == null)
        {
            queues.AddLast(modalName);
        }
    }

    public static void Clear()
    {
        queues.Clear();
    }

    public static void Hide(BaseModal modal)
    {
        // A null argument means "hide whatever is active". A modal that isn't the active one is
        // ignored.
        if ((modal != null && activeModal != modal) || activeModal == null)
        {
            return;
        }
        GameObject modalObject = activeModal.gameObject;
        TweenAlpha tweener = TweenAlpha.Begin(modalObject, 0.3f, 1, 0f);
        tweener.onFinished += TriggerHide;
    }

    public static bool Hide(String name)
    {
        if (activeModal != null && activeModal.name.Equals(name))
        {

            Hide(activeModal);
            return true;
        }
        return false;
    }

    public static void HideAll()
    {
        queues.Clear();
        if (activeModal != null)
        {
            Hide(activeModal);
        }
    }

    private static void TriggerShow(UITweener tweener)
    {
        tweener.onFinished -= TriggerShow;
    }

    private static void TriggerHide(UITweener tweener)
    {
        tweener.onFinished -= TriggerHide;
        // The active modal is cleared only if it is still in the hierarchy, then the oldest queued
        // name is loaded.
        if (activeModal != null && activeModal.gameObject.activeInHierarchy)
        {
            activeModal.gameObject.SetActive(false);
            activeModal = null;
        }

        if (queues.Count > 0)
        {
            Load(queues.First.Value);
            queues.RemoveFirst();
        }
    }

    public static bool isShow()
    {
        return activeModal != null || queues.Count > 0;
    }
}
