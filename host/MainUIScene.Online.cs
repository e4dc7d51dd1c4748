using UnityEngine;
using static Scenes;

public static partial class MainUIScene
{
    /// <summary>
    /// A room fight's result: its record tab's list of every fighter's record, with the row it
    /// clones showing the fighter's name, kills, deaths and score on his side's background, and
    /// the equipment-loss tab's list with its row, which a click selects for its repair, and the
    /// double reward's button with the collider that its disabling turns off once the reward came.
    /// </summary>
    static void FurnishFightResult(RewardDialog reward)
    {
        var record = Part(reward, "recordPanel", typeof(BattleRecordPanel)).GetComponent<BattleRecordPanel>();
        List(record, "list", typeof(BattleRecordListMgr));
        record.list.listItemPrefab = RecordRow(record.gameObject);

        var loss = Part(reward, "equipLossPanel", typeof(EquipLossPanel)).GetComponent<EquipLossPanel>();
        List(loss, "list", typeof(EquipLossListMgr), typeof(EquipLossListItem));

        var rewards = Part(reward, "rewardPanel", typeof(BattleRewardPanel)).GetComponent<BattleRewardPanel>();
        Part(rewards, "dbleReward", typeof(BoxCollider), typeof(UIImageButton));
    }
}
