
/// <summary>
/// Forwards toolbar clicks to the RankPanel assigned through panel, which RankPanel.Awake sets.
/// </summary>
public class RankToolbar : IToolbar {

    private RankPanel mRankPanel;

    public RankPanel panel {
        set {
            mRankPanel = value;
        }
    }

    public override void OnAction(UnityEngine.GameObject sender) {
        mRankPanel.onTabSwitch(sender);
    }
}
