/*
 * Loads maps, game modes, game rules, special rules, member limits and rewards from config once,
 * when the lazily created singleton is first read, into static tables that the instance methods
 * then query. Maps are sorted by status into a cycling list for browsing and a pool for random
 * picks, and each game mode gets its own cycle of the distinct map ids its rules use. Depending on
 * the method, a missing key yields null, a fallback value, or a thrown exception. Next and
 * previous queries wrap around the ends of their lists.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// C# 中使用List做游戏规则数据的解释
/// </summary>
public class CsGameRuleMgr
{
    #region -- private vairables 
    
    
    private static CsGameRuleMgr mInstance;

    /// <summary>
    /// The tables are static but are filled only by the private constructor, so they stay empty
    /// until instance is first read.
    /// </summary>
    private static readonly Dictionary<int, GameRule> rules = new Dictionary<int, GameRule>();
    private static readonly Dictionary<int, SpecialRule> specialRules =  new Dictionary<int, SpecialRule>();
    private static readonly Dictionary<int, Map> maps = new Dictionary<int, Map>();
    /// <summary>
    /// Maps with status 0 or 1, in config order, used for wrap-around browsing.
    /// </summary>
    private static readonly LinkedList<int> mapIds = new LinkedList<int>();
    /// <summary>
    /// Maps with status 2, the pool that RandomRangeMap draws from.
    /// </summary>
    private static readonly List<int> rangeMaps = new List<int>();
    private static readonly Dictionary<int, GameMode> modes = new Dictionary<int, GameMode>();
    private static readonly Dictionary<string, GameMode> nameMapModes = new Dictionary<string, GameMode>();
    private static readonly Dictionary<int, MemberLimit> playerLimits = new Dictionary<int, MemberLimit>();
    private static readonly Dictionary<string, MemberLimit> nameMapLimits = new Dictionary<string, MemberLimit>();
    private static readonly Dictionary<int, GameReward> rewards = new Dictionary<int, GameReward>();
    private static readonly Dictionary<int, ComboKillSocre> comboKills = new Dictionary<int, ComboKillSocre>();
    /// <summary>
    /// Per game mode, the distinct map ids of its rules, in the order those rules are loaded.
    /// </summary>
    private static readonly Dictionary<int, LinkedList<int>> modeMapIds = new Dictionary<int, LinkedList<int>>(); 
    #endregion

    #region -- construction

    private CsGameRuleMgr()
    {
        var mapMgr = Config.getCfgData<MapMgr>();
        foreach (var gameRuleData in mapMgr.Map)
        {
            maps[gameRuleData.id] = gameRuleData;
            // Maps with any other status are kept only in maps and appear in neither list.
            if (gameRuleData.status == 0 || gameRuleData.status == 1)
            {
                mapIds.AddLast(gameRuleData.id);
            }
            else if (gameRuleData.status == 2)//范围随机
            {
                rangeMaps.Add(gameRuleData.id);
            }
        }

        // Maps and modes are loaded before rules so the checks below can report rules that name an
        // unknown map or mode.
        var gameModeMgr = Config.getCfgData<GameModeMgr>();
        foreach (var mode in gameModeMgr.GameMode)
        {
            modes[mode.id] = mode;
            nameMapModes[mode.name] = mode;
        }

        var gameRuleMgr = Config.getCfgData<GameRuleMgr>();
        foreach (var gameRuleData in gameRuleMgr.GameRule)
        {
            // Add throws on a duplicate rule id, unlike the indexer assignments used for maps and
            // modes.
            rules.Add(gameRuleData.id, gameRuleData);
            if (!maps.ContainsKey(gameRuleData.mapId))
            {
                Debug.Log(string.Format("doesnot contains the  map{0}",gameRuleData.mapId));
            }
            if (!modes.ContainsKey(gameRuleData.gameMode))
            {
                Debug.Log(string.Format("doesnot contains the  game mode{0}", gameRuleData.gameMode));
            }
            LinkedList<int> ids;
            if (!modeMapIds.TryGetValue(gameRuleData.gameMode, out ids))
            {
                ids = new LinkedList<int>();
                modeMapIds.Add(gameRuleData.gameMode, ids);
            }
            // Find keeps each mode's list free of repeats when several rules share a map.
            if (null == ids.Find(gameRuleData.mapId))
            {
                ids.AddLast(gameRuleData.mapId);
            }
        }
        var specialRuleMgr = Config.getCfgData<SpecialRuleMgr>();
        foreach (var specialRuleData in specialRuleMgr.SpecialRule)
        {
            specialRules.Add(specialRuleData.id, specialRuleData);
        }
        var limitMgr = Config.getCfgData<MemberLimitMgr>();
        foreach (var memberLimitData in limitMgr.MemberLimit)
        {
            playerLimits[memberLimitData.id] = memberLimitData;
            nameMapLimits[memberLimitData.name] = memberLimitData;
        }
        var rewardMgr = Config.getCfgData<GameRewardMgr>();
        foreach (var gameRewardData in rewardMgr.GameReward )
        {
            rewards.Add(gameRewardData.gameId, gameRewardData);
            // Each reward gets a precomputed combo table under the same gameId; a duplicate gameId
            // throws here.
            comboKills.Add(gameRewardData.gameId, new ComboKillSocre(gameRewardData));
        }
    }

    #endregion



    /// <summary>
    /// Returns null for a mode that no rule uses.
    /// </summary>
    private static LinkedList<int> GetMapIds(int mode)
    {
        LinkedList<int> ids;
        return modeMapIds.TryGetValue(mode, out ids) ? ids : null;
    }

    #region -- Public Static Fields 
    /// <summary>
    /// Gets the instance of this Class;
    /// </summary>
    public static CsGameRuleMgr instance
    {
        get { return mInstance ?? (mInstance = new CsGameRuleMgr()); }
    }

    public Dictionary<int,GameRule> AllRules
    {
        get { return rules; }
    }

    #endregion

    #region Gets game rule detail given its Id;Returns null if the data doesnot exists;

    /// <summary>
    /// Gets game rule detail given its Id;Returns null if the data doesnot exists;
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GameRule getRule(int id)
    {
        GameRule rule;
        if (rules.TryGetValue(id, out rule))
        {
            return rule;
        }
        Debug.Log(string.Format("doesnot contains the  level{0}", id));
        return null;
    }

    #endregion

    public SpecialRule GetSpecialRule(int id)
    {
        SpecialRule rule;
        return specialRules.TryGetValue(id, out rule) ? rule : null;
    }

    /// <summary>
    /// Returns a rule on this map in the preferred mode; if none exists, the first matching rule
    /// met while enumerating, or -1 when no rule uses the map.
    /// </summary>
    public int GetGameRuleIdByMap(int mapid, int firstChoiseMode)
    {
        var id = -1;
        foreach (var rule in rules.Values)
        {
            if (rule.mapId == mapid)
            {
                if (rule.gameMode == firstChoiseMode)
                {
                    return rule.id;
                }
                if (id == -1)
                {
                    id = rule.id;
                }
            }
        }
        return id;
    }

    public bool isGameRuleSurpported(int mapid, int firstChoiseMode)
    {
        foreach (var rule in rules.Values)
        {
            if (rule.mapId == mapid && rule.gameMode==firstChoiseMode)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown id, unlike getMap.
    /// </summary>
    public GameMode getMode(int id)
    {
        return modes[id];
    }

    public GameMode getMode(string modeName)
    {
        return nameMapModes[modeName];
    }
    #region -- Gets map data from given id

    /// <summary>
    /// Gets map data from given id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Map getMap(int id)
    {
        Map map;
        return maps.TryGetValue(id, out map) ? map : null;
    }

    #endregion

    public int RandomRangeMap()
    {
        // Random.Range with int arguments excludes the upper bound, so every index from 0 to Count
        // - 1 can be picked.
        return rangeMaps[Random.Range(0, rangeMaps.Count)];
    }

    /// <summary>
    /// Searches by the limit value rather than by id, returning the first match found or null.
    /// </summary>
    public MemberLimit GetMemberLimit(int limit)
    {
        foreach (var v in playerLimits)
        {
            if (v.Value.limit == limit)
            {
                return v.Value;
            }
        }
        return null;
    }

    #region -- Get Map IconPath

    public string GetIconPath(int id)
    {
        var map = getMap(id);
        // For a map whose resource is "a", this returns "UI/Images/MiniMap/a".
        return map == null ? null : string.Format("{0}/{1}", "UI/Images/MiniMap", map.resource);
    }

    #endregion

    public GameReward getReward(int id)
    {
        GameReward data;
        if (rewards.TryGetValue(id, out data))
        {
            return data;
        }
        // An unknown id falls back to whichever reward the dictionary enumerates first; null only
        // when no reward was loaded.
        foreach (var v in rewards)
        {
            return v.Value;
        }
        return null;
    }

    public ComboKillSocre GetComboKill(int id)
    {
        ComboKillSocre data;
        return comboKills.TryGetValue(id, out data) ? data : null;
    }

    public LinkedListNode<int> GetNodeMap(int mapid)
    {
        // Only maps in the browsing list are found here; status-2 maps return null.
        for (var node = mapIds.First; node != null; node = node.Next)
        {
            if (node.Value == mapid)
            {
                return node;
            }
        }
        return null;
    }

    public LinkedListNode<int> GetNextMap(LinkedListNode<int> current)
    {
        // Wraps from the last map to the first; current must be a node of mapIds.
        return current != mapIds.Last ? current.Next : mapIds.First;
    }

    public LinkedListNode<int> GetPrevMap(LinkedListNode<int> current)
    {
        return current != mapIds.First ? current.Previous : mapIds.Last;
    }

    public int GetNextMapid(int mapid)
    {
        var node = mapIds.Find(mapid);
        if (node == null)
        {
            // A map outside the browsing list restarts the cycle at its first map.
            return mapIds.First.Value;
        }
        return node != mapIds.Last ? node.Next.Value : mapIds.First.Value;
    }

    public int GetPrevMapid(int mapid)
    {
        var node = mapIds.Find(mapid);
        if (node == null)
        {
            return mapIds.First.Value;
        }
        return node != mapIds.First ? node.Previous.Value : mapIds.Last.Value;
    }

    public int GetNextMapId(int mapid, int mode)
    {
        // This local list is the mode's own cycle and hides the static browsing list of the same
        // name.
        var mapIds = GetMapIds(mode);
        if (mapIds == null || mapIds.Count < 1)
        {
            // -1 means the mode has no maps to cycle through.
            return -1;
        }
        var node = mapIds.Find(mapid);
        if (node == null)
        {
            return mapIds.First.Value;
        }
        return node != mapIds.Last ? node.Next.Value : mapIds.First.Value;
    }

    public int GetPrevMapId(int mapid, int mode)
    {
        var mapIds = GetMapIds(mode);
        if (mapIds == null || mapIds.Count < 1)
        {
            return -1;
        }
        var node = mapIds.Find(mapid);
        if (node == null)
        {
            return mapIds.First.Value;
        }
        return node != mapIds.First ? node.Previous.Value : mapIds.Last.Value;
    }

    public MemberLimit getLimit(int id)
    {
        return playerLimits[id];
    }

    public MemberLimit getLimit(string limit)
    {
        return nameMapLimits[limit];
    }

    public Dictionary<string, GameMode> GetGameModesByNameMap()
    {
        return nameMapModes;
    }

    public Dictionary<string, MemberLimit> GetLimitByNameMap()
    {
        return nameMapLimits;
    }

    /// <summary>
    /// Relies on a rule with id 0; without one the indexer throws.
    /// </summary>
    public GameRule getDefault()
    {
        return rules[0];
    }
}
