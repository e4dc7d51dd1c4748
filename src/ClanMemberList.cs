using com.syvanex.society;

/// <summary>
/// A page of the role's clan members.
/// </summary>
public class ClanMemberList : ListComponent<SocietyRoleInfo>
{
}
