/// <summary>
/// The first-win tasks CsGetFightReward claims, in ScFightRewardInfo's order: a room fight, a fight
/// against bots and a qualifying match.
/// </summary>
public enum EUserTaskID
{
    EUTID_ROOM,
    EUTID_ROBOT,
    EUTID_RANK
}
