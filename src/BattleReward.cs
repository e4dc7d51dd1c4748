/*
 * A reward window that keeps a static handle to its single live instance, set in Awake and cleared
 * in OnDestroy. Show and Hide go through that handle, so they need the window to exist. RenderTask
 * renders the five panels strictly in sequence, each starting only after the previous coroutine
 * finishes.
 */
using System.Collections;

public class BattleReward : Window
{
    public BattleRecordPanel recordPanel;
    public BattleRewardPanel rewardPanel;
    public EquipLossPanel equipLossPanel;
    public RewardRepairPanel repairPanel;
    public RewardHead rewardHead;

    public static BattleReward instance { get; private set; }

    public override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override IEnumerator RenderTask()
    {
        // No loader is passed, so each record item falls back to the current window's loader.
        yield return StartCoroutine(recordPanel.Render());
        yield return StartCoroutine(rewardPanel.Render());
        yield return StartCoroutine(equipLossPanel.Render());
        yield return StartCoroutine(repairPanel.Render());
        yield return StartCoroutine(rewardHead.Render());
    }

    public static void Show()
    {
        NGUITools.SetActive(instance.gameObject, true);
    }

    public static void Hide()
    {
        NGUITools.SetActive(instance.gameObject, false);
    }

    public override void OnDestroy()
    {
        instance = null;
    }
}
