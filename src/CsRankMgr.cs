/*
 * Loads the rank and medal tables from config once, when the singleton is first accessed, and
 * answers lookups against them. Ranks are kept two ways: as the config list, indexed by position,
 * and grouped by their group value in config order. Ranks and medals are fetched by 1-based
 * position. Ids outside the range are clamped to the first or last entry.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

public class CsRankMgr
{
	private static CsRankMgr mInstance;
	
	public static CsRankMgr instance 
	{
		get { return mInstance ?? (mInstance = new CsRankMgr()); }
	}

    private readonly IList<Rank> ranks;
    private readonly IList<Medal> medals;
	
	// 分组-等级的有序映射
	private readonly Dictionary<int, LinkedList<Rank>> groupRanks;
    private readonly Dictionary<int, string> groupMap;
	
	private CsRankMgr()
    {
		groupRanks = new Dictionary<int, LinkedList<Rank>>();
		groupMap = new Dictionary<int, string>();

        RankGroupMgr rankGroupData = Config.getCfgData<RankGroupMgr>();
        foreach (RankGroup gp in rankGroupData.RankGroup)
        {
            groupMap[gp.id] = gp.group;
        }
		
        RankMgr rankData = Config.getCfgData<RankMgr>();
        ranks = rankData.Rank;
        foreach (Rank r in ranks)
        {
            LinkedList<Rank> lst;
            if (!groupRanks.TryGetValue(r.group, out lst))
            {
                groupRanks[r.group] = lst = new LinkedList<Rank>();
            }
            lst.AddLast(r);
        }

        MedalMgr medalMgr = Config.getCfgData<MedalMgr>();
        medals = medalMgr.Medal;
    }
	
    public Rank getRank(int id)
    {
        // The id is a list position, not the rank's id field. With 10 ranks, id 0 or below gives
        // ranks[0] and id 12 gives ranks[9].
        return ranks[Mathf.Clamp(id, 1, ranks.Count) - 1];
    }

    public string getRankIconPath(int id)
    {
        Rank r = getRank(id);
        return string.Format("{0}/{1}", "UI/Images/Icon/Rank", r == null ? "Icon_Rank_1" : r.icon);
    }

    public Medal getMedal(int id)
    {
        return medals[Mathf.Clamp(id, 1, medals.Count) - 1];
    }

    public IList<Medal> getMedals()
    {
        return medals;
    }

    public string getMedalIconPath(int id)
    {
        Medal r = getMedal(id);
        return r == null ? null : string.Format("{0}/{1}", "UI/Images/Icon/Medal", r.icon);
    }

	// 等级 -> 分组
	public Rank getLevelRank(int level)
    {
		// The argument is looked up as a group key. It returns that group's first rank in config
		// order, or null for a group that does not exist.
		if(groupRanks.ContainsKey(level))
			return groupRanks[level].First.Value;
		return null;
	}
	
    // 等级 -> 累计经验值
	public int GetRankExp(int level)
    {
		int exp = 0;
		// Adds up the exp of every rank whose id field is at most level. For example, level 3 with
		// ids 1 to 5 sums the exp of ids 1, 2 and 3.
		foreach(Rank r in ranks)
        {
			if(r.id <= level)
				exp += r.exp;
		}
		return exp;
	}
	
	// 分组 -> 有序等级
	public LinkedList<Rank> GetGroupRank(int id)
    {
		LinkedList<Rank> lst;
		if(groupRanks.TryGetValue(id, out lst))
        {
			return lst;
		}
		return null;
	}
}
