using UnityEngine;
using com.syvanex.data;
using com.syvanex.society;

/// <summary>
/// Page of guild summaries.
/// </summary>
public class GuildListMgr : ListComponent<SocietyBriefInfo>
{
    /// <summary>
    /// A page replaces the rows shown, from the top.
    /// </summary>
    public override void SetDataSouce(System.Collections.Generic.IEnumerable<SocietyBriefInfo> data)
    {
        Reset(true);
        ReleaseHighLight();
        base.SetDataSouce(data);
        mDraggablePanel.ResetPosition();
    }
}
