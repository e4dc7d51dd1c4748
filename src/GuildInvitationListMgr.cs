using com.syvanex.data;
using UnityEngine;

/// <summary>
/// List of players asking to join.
/// </summary>
public class GuildInvitationListMgr : ListComponent<FriendStatus>
{
    /// <summary>
    /// The requests left after one was answered replace the rows shown.
    /// </summary>
    public override void SetDataSouce(System.Collections.Generic.IEnumerable<FriendStatus> data)
    {
        Reset(true);
        ReleaseHighLight();
        base.SetDataSouce(data);
    }
}
