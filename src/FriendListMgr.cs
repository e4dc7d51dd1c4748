/// <summary>
/// The list of the role's friends (FriendListItem rows).
/// </summary>
public class FriendListMgr : ListComponent<FriendStatus>
{
}
