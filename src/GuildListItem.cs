using System.Collections;
using com.syvanex.society;

/// <summary>
/// A clan of the clan list (GuildListMgr): its name, its captain and how many members it has of
/// how many it takes.
/// </summary>
public class GuildListItem : BaseListItem<SocietyBriefInfo>
{
    public UILabel clanName;
    public UILabel captain;
    public UILabel members;

    protected override IEnumerator RenderTask()
    {
        clanName.text = data.name;
        captain.text = data.ownername;
        members.text = string.Format("{0}/{1}", data.count, data.capacity);
        yield break;
    }
}
