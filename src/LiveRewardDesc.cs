/*
 * Each time it is enabled, fills the "Activity" and "Prize" child labels from the liveness reward
 * for levelid. Text pool template 423 formats the required liveness, and 424 formats the gold,
 * honor, gem and experience rewards.
 */
using UnityEngine;
using com.syvanex.data;

/// <summary>
/// 活跃度每一项任务的描述及奖励描述。
/// </summary>
public class LiveRewardDesc : MonoBehaviour
{
    public int levelid;

    private UILabel title;
    private UILabel prize;

    private static string GetTitle(LiveReward reward)
    {
        return TextPool.Get(423, reward.liveDemand);
    }

    private static string GetDecs(LiveReward reward)
    {
        return TextPool.Get(424, reward.rewardGold, reward.rewardHonor, reward.rewardGem, reward.rewardExp);
    }

    public void Awake()
    {
        // Both children must exist under these exact names, or Awake fails.
        title = transform.FindChild("Activity").GetComponent<UILabel>();
        prize = transform.FindChild("Prize").GetComponent<UILabel>();
    }

    public void OnEnable()
    {
        LiveReward reward = GameData.instance.GetLiveReward(levelid);

        // If there is no reward for levelid, the labels keep their previous text.
        if (reward != null)
        {
            this.title.text = GetTitle(reward);
            this.prize.text = GetDecs(reward);
        }
    }
}
