/*
 * Runs the player card window, which shows one child TPanel at a time. Awake indexes every child
 * TPanel by its GameObject name, and mActive starts as the one that is active. SwitchPanel picks a
 * panel from the sender's name plus "Panel", swaps visibility and starts its render. RenderTask
 * renders the active panel and presses the matching toolbar button. Buttons for changing the
 * avatar or opening options load dialogs, and the platform decides whether a player-center button
 * shows.
 */
using com.syvanex.data;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using UnityEngine;

public class MyCardWindow : Window {

    private readonly Dictionary<string, TPanel> panels;

    private CardToolbar cardToolbar;

    private TPanel mActive;

    public GameObject changeAvata;
    public GameObject changeOption;
    public GameObject playerCenter;
    public UILabel isPlayerCenterForSwitching;

    public string userCenterStr;
    public string switchPlayerStr;

    public MyCardWindow() {
        panels = new Dictionary<string, TPanel>();
    }

    public override void Awake() {
        base.Awake();
        var childPanels = base.gameObject.GetComponentsInChildren<TPanel>(true);
        foreach (var panel in childPanels) {
            // A later child with the same name replaces an earlier one, and the last active child
            // found becomes mActive.
            panels[panel.name] = panel;
            if (NGUITools.GetActive(panel.gameObject))
                mActive = panel;
        }
        cardToolbar = base.gameObject.GetComponentInChildren<CardToolbar>();
        UIEventListener.Get(changeAvata).onClick += ShowChangeAvatar;
        UIEventListener.Get(changeOption).onClick += ShowOption;

        //playerCenter
        switch (ThirdPartyDelegate.Instance.PlayerCenterType) {
            // Type 0 hides the button, and types 1 and 2 show it with switchPlayerStr or
            // userCenterStr as its label; any other value leaves the button as it is in the scene.
            case 0:
                playerCenter.SetActive(false);
                break;
            case 1:
                UIEventListener.Get(playerCenter).onClick += ShowPlayerCenter;
                playerCenter.SetActive(true);
                isPlayerCenterForSwitching.text = switchPlayerStr;
                break;
            case 2:
                UIEventListener.Get(playerCenter).onClick += ShowPlayerCenter;
                playerCenter.SetActive(true);
                isPlayerCenterForSwitching.text = userCenterStr;
                break;
            default:
                break;
        }
    }

    void ShowPlayerCenter(GameObject sender) {
        ThirdPartyDelegate.Instance.ShowPlayerCenter();
    }

    void ShowChangeAvatar(GameObject sender) {
        DialogMgr.Load("ChangeAvatar");
    }

    void ShowOption(GameObject sender) {
        DialogMgr.Load("Options");
    }

    protected override IEnumerator RenderTask() {
        if (mActive != null) {
            // Waits for the render to finish, then presses the toolbar button named by the panel
            // name up to "Panel", e.g. "RankPanel" gives "Rank".
            yield return mActive.StartCoroutine(mActive.Render());
            cardToolbar.SetPressedState(mActive.name.Substring(0,
                mActive.name.IndexOf("Panel", StringComparison.Ordinal)));
        }
    }

    public IEnumerator SwitchPanel(GameObject sender) {
        var sb = new StringBuilder(sender.name);
        // The sender name plus "Panel" must match a child panel name, otherwise the dictionary
        // lookup throws.
        var target = panels[sb.Append("Panel").ToString()];
        if (mActive != target) {
            // Waits one fixed-update step, shows the new panel before hiding the old one, and
            // starts its render without waiting.
            yield return new WaitForFixedUpdate();
            NGUITools.SetActive(target.gameObject, true);
            NGUITools.SetActive(mActive.gameObject, false);
            mActive = target;
            mActive.StartCoroutine(mActive.Render());
        }
    }
}
