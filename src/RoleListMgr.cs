/*
 * A list component for Role data that adds nothing to ListComponent<Role>.
 */
using com.syvanex.data;

public class RoleListMgr : ListComponent<Role>
{
}
