/*
 * Answers yes/no questions about items, weapons, sights, maps and game modes. It compares
 * equipment-position codes or ids against fixed values, or looks records up in the GameData and
 * CsGameRuleMgr singletons. The id-based checks first turn an id into its equipPos through
 * GetWeaponPos, then reuse the position checks. Fire rate and reach lookups use that same position
 * to pick the gun or melee table. It also has helpers for a level-tag sprite and chooses which
 * promotion window to load, keeping no state between calls.
 */
using UnityEngine;
using com.syvanex.data;

#region 判断管理器，提供模块相互之间所需要的判断功能

public class Judger
{
    #region 武器类型

    /// <summary>
    /// 是否是常规枪械（包括突击枪支，冲锋枪支，手枪，狙击枪支）
    /// </summary>
    public static bool IsConventional(int pos)
    {
        // Only positions 11 and 12 count; positions 41 and 42, which IsWeapon also accepts, do
        // not.
        return pos == 11 || pos == 12;
    }

    /// <summary>
    /// 是否是近战枪支
    /// </summary>
    public static bool IsMelee(int pos)
    {
        return pos == 50;
    }

    /// <summary>
    /// 是否是投掷物
    /// </summary>
    public static bool IsGrenade(int id)
    {
        return GameData.instance.GetGrenade(id) != null;
    }

    /// <summary>
    /// 是否是防护枪械
    /// </summary>
    public static bool IsArmor(int pos)
    {
        return pos == 31 || pos == 32 || pos == 33 || pos == 34;
    }

    /// <summary>
    /// 根据枪支ID，判断是否是常规枪械（包括突击枪支，冲锋枪支，手枪，狙击枪支）
    /// </summary>
    public static bool IsConventionalByID(int id)
    {
        // An unknown id gives -1 from GetWeaponPos, which matches no position here, so the result
        // is false.
        return IsConventional(GetWeaponPos(id));
    }

    /// <summary>
    /// 根据枪支ID，判断是否是近战枪支
    /// </summary>
    public static bool IsMeleeByID(int id)
    {
        return IsMelee(GetWeaponPos(id));
    }

    /// <summary>
    /// 是否是震撼弹
    /// </summary>
    public static bool IsGrenader(int id)
    {
        return id == 711001;
    }

    /// <summary>
    /// 是否是火箭弹
    /// </summary>
    public static bool IsRocket(int id)
    {
        Launcher ml = GameData.instance.GetLauncher(id);
        // A launcher whose missile field is 0 is not a rocket here, yet IsLauncher still returns
        // true for it.
        return ml != null && ml.missile != 0;
    }

    /// <summary>
    /// 是否是投掷武器
    /// </summary>
    public static bool IsLauncher(int id)
    {
        // True when the id is found in either the grenade table or the launcher table.
        return GameData.instance.GetGrenade(id) != null || GameData.instance.GetLauncher(id) != null;
    }

    /// <summary>
    /// 是否是武器或子弹
    /// </summary>
    public static bool IsWeapon(int id)
    {
        com.syvanex.data.Item it = GameData.instance.getItem(id);
        // Unknown ids return false before the Item overload runs, because that overload reads
        // item.equipPos without a null check; bullets (21, 22) count since includeBullet defaults
        // to true.
        return it != null && IsWeapon(it);
    }

    // 遍历equipPos来加速，只能根据数据和当前设计确定。
    public static bool IsWeapon(com.syvanex.data.Item item, bool includeBullet = true)
    {
		// Accepts the conventional (11, 12), 41, 42, melee (50) and armor (31 to 34) positions;
		// passing includeBullet false drops 21 and 22. The item must not be null.
		return item.equipPos == 11 // 是否是武器
		|| item.equipPos == 12 // 是否是武器
		|| item.equipPos == 41 // 是否是武器
		|| item.equipPos == 42 // 是否是武器
		|| item.equipPos == 50 // 是否是武器
		|| item.equipPos == 31 // 是否是防护
		|| item.equipPos == 32 // 是否是防护
		|| item.equipPos == 33 // 是否是防护
		|| item.equipPos == 34 // 是否是防护
		|| (includeBullet && (item.equipPos == 21 || 22 == item.equipPos)); // 是否是子弹
    }

    public static bool IsBullet(com.syvanex.data.Item item)
    {
		return item.equipPos == 21 // 是否是子弹
		|| 22 == item.equipPos; // 是否是子弹
    }

    /// <summary>
    /// 是否可以卸载
    /// </summary>
    public static bool CanUnload(int pos)
    {
		// Accepts 41, 42 and the armor positions 31 to 34; conventional (11, 12) and melee (50)
		// positions return false.
		return pos == 41 
		|| pos == 42
		|| pos == 31
		|| pos == 32
		|| pos == 33
		|| 34 == pos // 是否可以卸载
        ;
    }

    /// <summary>
    /// 道具是否能赠送
    /// </summary>
    public static bool CanPresent(int itemid)
    {
        return itemid != 1001;
    }

	public static bool IsSubjoin(com.syvanex.data.Item item)
	{
		// Inclusive range: 101, 102, 103 and 104 pass, while 100 and 105 fail.
		return 101 <= item.equipPos && item.equipPos <= 104;
	}

	public static bool IsSubjoin(int equipPos)
	{
		return 101 <= equipPos && equipPos <= 104;
	}

	public static bool CanWear(com.syvanex.data.Item item)
	{
        // Wearable means a position from 101 to 104, a conventional position (11 or 12) or melee
        // (50); armor positions 31 to 34 are not included.
        return IsSubjoin(item) 
        || item.equipPos == 11 
		|| item.equipPos == 12 
		|| 50 == item.equipPos
        ;
	}

	public static bool HasAssistAim(int actType)
	{
		// Only act types 0, 1, 5, 6 and 8 return true.
		return actType== 0 
		|| actType == 1
		|| actType== 5 
		|| actType == 6
		|| actType== 8 
        ;
	}

    /// <summary>
    /// 获取道具的装备位置
	/// 如果没有找到，返回-1
    /// </summary>
    public static int GetWeaponPos(int id)
    {
		com.syvanex.data.Item it = GameData.instance.getItem(id);
		// -1 marks a missing item; none of the position checks in this class accept it, so the
		// id-based checks return false instead of failing.
		return it == null ? -1 : it.equipPos;
    }

    /// <summary>
    /// 判断地图是否开启
    /// </summary>
    /// <param name="mapid"></param>
    /// <returns></returns>
    public static bool IsOpen(int mapid)
    {
        Map m = CsGameRuleMgr.instance.getMap(mapid);
        // A missing map and a status of 0 both count as closed; any other status counts as open.
        return m != null && m.status != 0;
    }

    /// <summary>
    /// 根据枪械id，获得射速
    /// </summary>
    /// <returns></returns>
    public static float GetFireFreq(int weaponid)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(weaponid);
        if (item != null)
        {
            if (IsConventional(item.equipPos))
            {
                // GetGun's result is used without a null check, so the gun table needs an entry
                // for every item id with a conventional position.
                com.syvanex.data.Gun gun = GameData.instance.GetGun(weaponid);
                // The sight's fireSpeedDown is added to the base shootSpeed, and sightID -1 adds
                // 0; for example shootSpeed 0.1 with a fireSpeedDown of 0.02 gives 0.12.
                return gun.shootSpeed +
                    ((gun.sightID == -1) ? (0f) : GameData.instance.GetSight(gun.sightID).fireSpeedDown);
            }
            else if (IsMelee(item.equipPos))
            {
                return GameData.instance.GetMelee(weaponid).speed;
            }
        }
        // Unknown ids and items at any other position fall back to 1.
        return 1f;
    }

    /// <summary>
    /// 获取武器射程距离
    /// </summary>
    public static float GetReachRange(int weaponid)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(weaponid);
		if (item != null) {
            if (IsConventional(item.equipPos)) {
                // Guns use maximumRange and melee uses range; as in GetFireFreq, the table lookup
                // is expected to find the id.
                return GameData.instance.GetGun(weaponid).maximumRange;
            }
            else if (IsMelee(item.equipPos)) {
                return GameData.instance.GetMelee(weaponid).range;
            }
        }
        return 1f;
    }

    /// <summary>
    /// 根据道具id，获取瞄具类型
    /// </summary>
    public static int SightType(int id)
    {
		com.syvanex.data.Sight s = GameData.instance.GetSight(id);
		// -1 when the sight is not found, which neither IsSight1or2 nor IsSight3 accepts.
		return s == null ? -1 : s.type;
    }

    /// <summary>
    /// 根据道具id，判断是否是动态瞄准具
    /// </summary>
    public static bool IsSight1or2(int id)
    {
        int type = SightType(id);
        return type == 2 || type == 1;
    }

    /// <summary>
    /// 根据道具id，判断是否是静态瞄准具
    /// </summary>
    public static bool IsSight3(int id)
    {
        int type = SightType(id);
        return type == 3;
    }
	#endregion

	#region 等级标志

	/// <summary>
	/// 获取等级标签
	/// </summary>
	public static void GetLevelTag(Transform parent, ref UISprite sprite)
	{
		// Searches for the LevelTag child only while nothing is cached; through ref the caller
		// keeps the found sprite, so later calls skip the search, and a missing child leaves it
		// null.
		if (sprite == null)
		{
			Transform child = parent.FindChild("LevelTag");
			if (child != null)
			{
				sprite = child.GetComponent<UISprite>();
			}
		}
	}

	/// <summary>
	/// 设置等级标签
	/// </summary>
	public static void SetLevelTag(UISprite sprite, string tagSprite = null)
	{
		if (sprite != null)
		{
			// A null or empty name hides the sprite; otherwise the sprite is shown and given that
			// name.
			bool has = !string.IsNullOrEmpty(tagSprite);
			sprite.gameObject.SetActive(has);
            if (has)
            {
                sprite.spriteName = tagSprite;
            }
		}
    }
    #endregion

    /// <summary>
    /// 我要变身
    /// </summary>
    public static void ShowPromote(int modelType)
    {
        // Legend model types open PromoteWindow; all other types open NewPromoteWindow.
        if (ResearchData.IsLegend(modelType))
        {
            WindowMgr.LoadWindow("PromoteWindow");
        }
        else
        {
            WindowMgr.LoadWindow("NewPromoteWindow");
        }
    }

    /// <summary>
    /// 是否是生化模式
    /// </summary>
    public static bool IsBiochemistry(int mode)
    {
        // Only modes 8 and 10 return true.
        return mode == 8 || mode == 10;
    }
}
#endregion 判断管理器，提供模块相互之间所需要的判断功能
