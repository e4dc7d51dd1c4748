/*
 * Tabbed activity window with a single Packs tab. RenderTask renders the stored tab as soon as the
 * window is created. SwitchPanel activates the matching panel and, once the window is prepared,
 * sends OnShow to it either directly or after a half-second fade-in.
 */
using UnityEngine;
using System.Collections;


public class ActivityForm : Window {
    public enum PanelType {
        Packs,
    }

    public GameObject packsPanel;
    public ParticleSystemController effect;

    //当前激活的tab
    private PanelType panelType;

    protected override IEnumerator RenderTask() {
        //默认激活第一个tab,当窗口创建时即加载数据，而不是当UI显示出来后才加载
        Render(panelType);
        yield break;
    }

    public void Render(PanelType tabIndex) {
        panelType = tabIndex;
        switch (tabIndex) {
            case PanelType.Packs:
                SwitchPanel(packsPanel, false);
                break;
        }
    }

    private void SwitchPanel(GameObject go, bool easeIn = true) {
        // A panel is active only when it is the target, so switching tabs hides every other panel.
        packsPanel.SetActive(packsPanel == go);

        // Before the window is prepared only the active state changes and no OnShow is sent.
        if (!IsPrepared()) {
            return;
        }

        if (easeIn) {
            TweenAlpha tw = TweenAlpha.Begin(go, 0.5f, 0, 1);
            tw.onFinished += OnTweenerFinish;
        } else {
            go.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnTweenerFinish(UITweener tweener) {
        // Detaching first keeps a reused tweener from sending OnShow a second time.
        tweener.onFinished -= OnTweenerFinish;
        tweener.gameObject.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
    }

    public override void OnDisable() {
        base.OnDisable();
        //保证防止在进入战斗时，activeEffect 已经消毁造成的。
        //Fix deleted game obj being accessed 
        if (effect != null && effect.gameObject != null) {
            effect.gameObject.SetActive(false);
        }
    }
}
