using UnityEngine;
using com.syvanex.data;
using com.syvanex.society;

/// <summary>
/// Page of guild summaries.
/// </summary>
public class GuildListMgr : ListComponent<SocietyBriefInfo>
{
}
