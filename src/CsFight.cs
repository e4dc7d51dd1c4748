using com.syvanex.friend;

/// <summary>
/// The range of fight types (FightInfo.fighttype) a player in a fight has: from a room fight to a
/// race match.
/// </summary>
public enum CsFight
{
    Solo_1 = FightInfo.TYPE_ROOM,
    Match_5 = FightInfo.TYPE_RACE
}
