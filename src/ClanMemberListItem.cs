using System.Collections;
using com.syvanex.society;

/// <summary>
/// A member of the role's clan (ClanMemberList): his name and his duty.
/// </summary>
public class ClanMemberListItem : BaseListItem<SocietyRoleInfo>
{
    /// <summary>
    /// The names of the duties: 5300 + ScSocietyInfo.ADMIN_* (captain ... member).
    /// </summary>
    const int TextJob = 5300;

    public UILabel playerName;
    public UILabel job;

    protected override IEnumerator RenderTask()
    {
        playerName.text = data.name;
        job.text = TextPool.Get(TextJob + data.job);
        yield break;
    }
}
