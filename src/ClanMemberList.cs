using System.Collections.Generic;
using com.syvanex.society;

/// <summary>
/// A page of the role's clan members.
/// </summary>
public class ClanMemberList : ListComponent<SocietyRoleInfo>
{
    /// <summary>
    /// A new page, or the page after a duty changed or a member left, replaces the rows shown.
    /// </summary>
    public override void SetDataSouce(IEnumerable<SocietyRoleInfo> data)
    {
        Reset(true);
        ReleaseHighLight();
        base.SetDataSouce(data);
        mDraggablePanel.ResetPosition();
    }
}
