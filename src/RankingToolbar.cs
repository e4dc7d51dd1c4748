/*
 * Drives the ranking window's tabs. Pressing a button down only records it as lastSelected;
 * releasing it plays the tab effect, marks lastSelected as selected and shows the sub-panel named
 * after the pressed button plus "Panel". Enabling restores the last tab, or falls back to
 * TotalKill, and subscribes to the dimmer event. Disabling hides the effect and unsubscribes, so
 * enable and disable must stay paired to avoid double handlers.
 */
using UnityEngine;

public class RankingToolbar : IToolbar
{
    public RankingWindow rankingWindow;
    public TabEffectHolder effectHolder;

    public override void OnAction(GameObject sender)
    {
        rankingWindow.ShowSubPanel(sender.name + "Panel");
    }

    public void OnEnable()
    {
        if (lastSelected != null)
        {
            rankingWindow.ShowSubPanel(lastSelected.gameObject.name + "Panel");
            IToolbar.SetSelectedState(lastSelected, true);
        }
        else
        {
            lastSelected = GetButton("TotalKill");
            IToolbar.SetSelectedState(lastSelected, true);
            rankingWindow.ShowSubPanel("TotalKillPanel");
        }

        BaseDimmer.dimmerShow += OnDimmerShow;
    }

    public void OnDisable()
    {
        if (effectHolder != null)
        {
            effectHolder.Active(false);
        }

        BaseDimmer.dimmerShow -= OnDimmerShow;
    }

    public override void OnPressed(GameObject sender)
    {
        UIImageButton button = sender.GetComponent<UIImageButton>();

		// Press-down phase: no panel is shown here; that waits for the release below.
		if (button.isPressed) // 按下的返回
		{
			if (WindowMgr.isAnimationPlaying) // 窗口正在动画中
			{
				IToolbar.SetSelectedState(button, false);
				return;
			}

			// Pressing the tab that is already held open again does nothing.
			if (lastSelected == sender && button.holdPressed)//如果正常上按下的按钮
			{
				return;
			}

			if (lastSelected != null)
			{
				IToolbar.SetSelectedState(lastSelected, false);
			}
			
			lastSelected = button;

			return;
		}

		if (effectHolder != null)
		{
			effectHolder.Play(sender);
		}

		IToolbar.SetSelectedState(lastSelected, true);
        OnAction(sender);
    }

    void OnDimmerShow(bool isShow) {
        if(effectHolder != null) {
            if(isShow || UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed || !FormMgr.IsEmpty) {
                effectHolder.Active(false);
            }
        }
    }
}
