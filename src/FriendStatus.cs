using com.syvanex.user;

/// <summary>
/// A friend, blacklisted player or friend request as the lists show it: the profile plus whether
/// the player is online and what kind of fight (FightInfo.TYPE_*) they are in.
/// </summary>
public class FriendStatus
{
    public int roleid;
    public bool online;
    public int fightType;
    public Property property;
}
