/*
 * Lazily created singleton that loads equipment filters keyed by name and ammo groups keyed by tab
 * once, then answers slot and ammo-mode lookups from those two tables.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class CsDepotConfig
{
    private static CsDepotConfig mInstance;
    public Dictionary<string, EquipFilter> equipFilters;
    public Dictionary<string, AmmoGroup> ammoGroup;
    #region -- construction functions 

    private CsDepotConfig()
    {
        equipFilters = new Dictionary<string, EquipFilter>();
        ammoGroup = new Dictionary<string, AmmoGroup>();
        var equipFilterMap = Config.getCfgData<EquipFilterMgr>();

        foreach (var item in equipFilterMap.EquipFilter)
        {
            // A later filter with the same name replaces an earlier one.
            equipFilters[item.name] = item;
        }
        //初始化子弹分组
        var ammoGroupDatas = Config.getCfgData<AmmoGroupMgr>();
        foreach (var item in ammoGroupDatas.AmmoGroup)
        {
            ammoGroup[item.tab]=item;
        }
    }

    #endregion

    #region -- Public Static Fields 
    /// <summary>
    /// Gets the instance of this Class;
    /// </summary>
    public static CsDepotConfig instance
    {
        get { return mInstance ?? (mInstance = new CsDepotConfig()); }
    }

    #endregion
    #region -- public functions 
    public int GetEquipPos(string name)
    {
        // An unknown name throws KeyNotFoundException instead of returning a default.
        return equipFilters[name].position;
    }

    public int GetAmmoModeType(string tab)
    {
        AmmoGroup value;
        // Unlike GetEquipPos, an unknown tab yields 0.
        return ammoGroup.TryGetValue(tab, out value) ? value.id : 0;
    }

    #endregion

}
