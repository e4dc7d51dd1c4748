/*
 * Holds role config, built only when InitInstance is called; until then instance is null. It
 * indexes roles by id, maps each role's first-person and third-person model names to asset paths,
 * and sorts visible roles into camp lists. The remaining methods build resource paths from a
 * role's icon, fp or tp field. Overloads taking an id return null for an unknown id; overloads
 * taking a Role expect a non-null role.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using com.syvanex.data;

public class CsRoleMgr
{
    public readonly Dictionary<int, Role> roles;
    public readonly Dictionary<string, string> roleAssets;
    public readonly LinkedList<Role> humans, zombies, unknowns, prototypes;
	private static CsRoleMgr mInstance;
	
	public static CsRoleMgr instance { get { return mInstance; } }
	
	public static void InitInstance() { mInstance = new CsRoleMgr(); }

    private CsRoleMgr()
    {
        roles = new Dictionary<int, Role>();
        roleAssets = new Dictionary<string, string>();
        humans = new LinkedList<Role>();
        zombies = new LinkedList<Role>();
        unknowns = new LinkedList<Role>();
        prototypes = new LinkedList<Role>();
		
		RoleMgr roleData = Config.getCfgData<RoleMgr>();
        foreach (Role role in roleData.Role)
        {
            roles[role.id] = role;
            // Both model names key the same map. If a tp name equals an fp name, the tp path
            // written next replaces the fp path.
            roleAssets[role.fp] = RoleAssetPath(role, true);
            roleAssets[role.tp] = RoleAssetPath(role, false);

            // Hidden roles are still indexed by id and have their asset paths mapped above, but
            // they join no camp list.
            if (role.visible == 0)
            {
                // 隐藏的
                continue;
            }

            // Camps 1 and 2 both count as human and camp 3 as zombie. Any other value goes to
            // unknowns.
            switch (role.camp)
            {
                case 1:
                case 2:
                    humans.AddLast(role);
                    break;
                    
                case 3:
                    zombies.AddLast(role);
                    break;
                    
                default:
                    unknowns.AddLast(role);
                    break;
            }
        }

        // prototypes holds every visible role: humans first, then zombies, then unknowns, each
        // group in config order.
        foreach (var keyvalue in humans)
        {
            prototypes.AddLast(keyvalue);
        }
        foreach (var keyvalue in zombies)
        {
            prototypes.AddLast(keyvalue);
        }
        foreach (var keyvalue in unknowns)
        {
            prototypes.AddLast(keyvalue);
        }
    }

    public Role GetRoleById(int id)
    {
        Role r;
        return roles.TryGetValue(id, out r) ? r : null;
    }
	
	public Role GetZombie(int id, int lvl)
    {
        return null;
    }

    public string GetIconPath(int id)
    {
        Role r;
        return roles.TryGetValue(id, out r) ? string.Format("{0}/{1}_Bust", "UI/Images/Role", r.icon) : null;
    }

    public string GetBigBustPath(Role role)
    {
        return string.Format("{0}/Big_{1}_Bust", "UI/Images/Role", role.icon);
    }

    public string GetIconPath(Role role)
    {
        return string.Format("{0}/{1}_Bust", "UI/Images/Role", role.icon);
    }

    public string GetZombieIconPath(Role role)
    {
        return string.Format("{0}/{1}_Square", "UI/Images/Role", role.icon);
    }

    public string GetFullBodyPath(int id)
    {
        Role r;
        return roles.TryGetValue(id, out r) ? string.Format("{0}/{1}", "UI/Images/Role", r.icon) : null;
    }

    public string GetFullBodyPath(Role role)
    {
        return string.Format("{0}/{1}", "UI/Images/Role", role.icon);
    }
	
	public string GetHeadPath(int id)
    {
		Role role = GetRoleById(id);
		return role != null ? string.Format("{0}/{1}", "UI/Images/RoleHead", role.icon) : null;
	}
	
	public string GetGuidePath(string name)
    {
		return string.Format("{0}/{1}", "UI/Images/Guide", name);
	}
	
	public static string RoleAssetPath(Role role, bool fps)
    {
        // For example, fp "abc" gives "model/fpsrole/abc" and tp "abc" gives "model/tps/abc".
        return fps ? new StringBuilder("model/fpsrole/").Append(role.fp).ToString() 
                   : new StringBuilder("model/tps/").Append(role.tp).ToString();
    }
	
	public static string AnimAssetPath(Role role)
    {
        // Third-person names starting with "CH_W" use the W animation folder and all others use M.
        // Both folders are listed in AnimPaths.
        return role.tp.StartsWith("CH_W") ? "model/tpsAnim/W" : "model/tpsAnim/M";
    }
	
	public static string DeadSource(Role role)
    {
		// For example, tp "X" gives "model/death/XDeath".
		return new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();
    }
	
	static List<string> animPaths;
	
	public static List<string> AnimPaths
    {
		get
        {
			// The list is built on the first read. Every later read returns the same list
			// instance, so changes made by one caller are seen by all.
			if(animPaths == null)
            {
				animPaths = new List<string>();
				animPaths.Add("model/tpsAnim/W");
				animPaths.Add("model/tpsAnim/M");
			}
			
			return animPaths;
		}
	}
}
