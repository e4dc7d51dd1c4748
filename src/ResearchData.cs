/*
 * Static lookup tables for researchers and parts, filled from config by the static constructor the
 * first time the class is used. Parts are grouped by modelType into lists of ids in config order.
 * Most queries (price totals, previous part, prototype, max version, id by version) walk one of
 * those groups. IsLegend, IsKnight and HasLegend each test against a fixed set of five constants.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// 研究中心数据工具类
/// </summary>
public static class ResearchData
{
    /// <summary>
    /// 研究中心ID
    /// </summary>
    public const int DEFUALT_RESEARCH_GID = 1;

    public const int PART_TYPE_YAN_LONG = 492;
    public const int PART_TYPE_MO_LONG = 495;
    public const int PART_TYPE_KUANG_LONG = 608;
    public const int PART_TYPE_XUE_LONG = 113;
    public const int PART_TYPE_TU_LONG = 851;

    public const int PART_KNIGHT_SACRED = 319;
    public const int PART_KNIGHT_DARK = 312;
    public const int PART_KNIGHT_DEAD = 412;
    public const int PART_KNIGHT_BURST = 507;
    public const int PART_KNIGHT_THUNDER = 613;

    /// <summary>
    /// 所有研究员
    /// </summary>
    private static readonly Dictionary<int, Researcher> researchers;

    /// <summary>
    /// 所有科技
    /// </summary>
    private static readonly Dictionary<int, Part> parts;
    /// <summary>
    /// 所有科技分组
    /// </summary>
    private static readonly Dictionary<int, BetterList<int>> partGroups;

    static ResearchData()
    {
        researchers = new Dictionary<int, Researcher>();

        ResearcherMgr researchers_list = Config.getCfgData<ResearcherMgr>();
        foreach (Researcher researcherTmp in researchers_list.Researcher)
        {
            // Assigning through the indexer lets a later researcher with the same researchLevel
            // replace an earlier one instead of throwing.
            researchers[researcherTmp.researchLevel] = researcherTmp;
        }

        parts = new Dictionary<int, Part>();
        partGroups = new Dictionary<int, BetterList<int>>();
        PartsMgr parts_list = Config.getCfgData<PartsMgr>();
        foreach (Part part in parts_list.Parts)
        {
            parts[part.id] = part; 

            BetterList<int> group;
            if (!partGroups.TryGetValue(part.modelType, out group))
            {
                group = new BetterList<int>();
                partGroups[part.modelType] = group;
            }
            // GetPrevious reads the entry at position version - 1, which relies on each group
            // listing its parts in version order starting at 0.
            group.Add(part.id);
        }
    }

    public static bool IsLegend(int type)
    {
        switch (type)
        {
            case PART_TYPE_YAN_LONG:
            case PART_TYPE_MO_LONG:
            case PART_TYPE_KUANG_LONG:
            case PART_TYPE_XUE_LONG:
            case PART_TYPE_TU_LONG:
                return true;
        }
        return false;
    }

    public static bool IsKnight(int type)
    {
        switch (type)
        {
            case PART_KNIGHT_DARK:
            case PART_KNIGHT_SACRED:
            case PART_KNIGHT_DEAD:
            case PART_KNIGHT_BURST:
            case PART_KNIGHT_THUNDER:
                return true;
        }
        return false;
        }

    /// <summary>
    /// True if DepotManager reports a current version above -1 for any of the five legend part
    /// types.
    /// </summary>
    public static bool HasLegend()
    {
        return DepotManager.GetCurrentVersion(PART_TYPE_YAN_LONG) > -1 ||
            DepotManager.GetCurrentVersion(PART_TYPE_MO_LONG)      > -1 ||
            DepotManager.GetCurrentVersion(PART_TYPE_KUANG_LONG)   > -1 ||
            DepotManager.GetCurrentVersion(PART_TYPE_XUE_LONG)     > -1 ||
            DepotManager.GetCurrentVersion(PART_TYPE_TU_LONG)      > -1;
    }

    /// <summary>
    /// 累加研发价格
    /// </summary>
    public static int AccumulatePrice(int modeType, int version)
    {
        // Sums price over the group's parts whose version is at most the one given. With versions
        // 0, 1 and 2 priced 100, 200 and 300, version 1 gives 300. An unknown modeType throws
        // KeyNotFoundException inside GetGroup.
        int amount = 0;
        var group = GetGroup(modeType);
        if (group != null && group.size > 0)
        {
            foreach (var id in group)
            {
                var part = GetPart(id);
                if(part != null && part.version <= version)
                    amount += part.price;
            }
        }
        return amount;
    }
    public static Researcher GetResearcher(int level)
    {
        // Indexes the dictionary directly, so a level missing from the config throws
        // KeyNotFoundException instead of returning null.
        return researchers[level];
    }
    public static Part GetPart(int pid)
    {
        Part part;
        parts.TryGetValue(pid, out part);
        return part;
    }
    public static Part GetPrevious(int partid)
    {
        Part part = GetPart(partid);
        if (part != null && part.version > 0)
        {
            BetterList<int> group;
            if (partGroups.TryGetValue(part.modelType, out group))
            {
                // A part at version 2 maps to the id at position 1 of its group. Parts at version
                // 0 have no previous part and get null.
                int previouPID = group[part.version - 1];
                return GetPart(previouPID);
            }
            return null;
        }
        return null;
    }
    public static BetterList<int> GetGroup(int modeType)
    {
        return partGroups[modeType];
    }

    public static int GetPrototype(int modelType)
    {
        BetterList<int> group;
        if (partGroups.TryGetValue(modelType, out group))
        {
            // The first id in config order counts as the prototype. -1 means the model type has no
            // group.
            return group[0];
        }
        return -1;
    }
    public static int GetMaxVersion(int modelType)
    {
        // The result stays -1 only if the group holds no ids. An unknown modelType throws
        // KeyNotFoundException.
        int maxVersion = -1;
        var group = partGroups[modelType];
        foreach (int partid in group)
        {
            Part part = GetPart(partid);
            if (part.version >= maxVersion)
            {
                maxVersion = part.version;
            }
        }
        return maxVersion;
    }

    public static bool IsMaxVersion(int modelType, int version)
    {
        // True once version reaches or passes the group's highest version, for example max 3 with
        // version 3 or 4.
        return GetMaxVersion(modelType) <= version;
    }

    public static int GetPIDByVersion(int modelType, int version)
    {
        // Returns the first part id whose version matches exactly, or -1 if none does.
        var group = partGroups[modelType];
        foreach (var pid in group)
        {
            var info = GetPart(pid);
            if (info.version == version)
            {
                return pid;
            }
        }
        return -1;
    }

    public static Dictionary<int, BetterList<int>> PartGroups
    {
        // Returns the dictionary used internally, so changes made through it affect every later
        // lookup.
        get { return partGroups; }
    }

    public static string GetIconPath(Part part)
    {
        Item info = GameData.instance.getItem(part.id);
        // Joins the fixed icon folder with the sprite name of the item that has the same id as the
        // part.
        return string.Format("{0}/{1}", "UI/Images/Icon/Parts", info.spriteName);
    }

}
