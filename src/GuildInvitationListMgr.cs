using com.syvanex.data;
using UnityEngine;

/// <summary>
/// List of players asking to join.
/// </summary>
public class GuildInvitationListMgr : ListComponent<FriendStatus>
{

}
