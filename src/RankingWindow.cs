/*
 * Caches the ranking panel component of the current sub-panel each time it changes, and exposes it
 * read-only.
 */
using UnityEngine;

public class RankingWindow : SubPanelWindow
{
    protected override void OnCurrentPanelChanged()
    {
        mBaseRankPanel = currentPanel.GetComponent<BaseRankingPanel>();
    }

    BaseRankingPanel mBaseRankPanel;
	public BaseRankingPanel rankingPanel {
		get {
            return mBaseRankPanel;
		}
	}
}
