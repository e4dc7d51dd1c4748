/*
 * Loads AI parameters, robot descriptions and AI levels from config the first time Instance is
 * read. AI entries are keyed by level and descriptions by id. Descriptions with a nonzero id are
 * also grouped by level, so RandomPrototype can pick one whose role belongs to a given camp. AI
 * levels stay in config order in a public list searched by id.
 */
using System.Collections.Generic;
using com.syvanex.data;
using Random = UnityEngine.Random;

public class RobotConfigs
{
    private readonly Dictionary<int, AI> ais;
    private readonly Dictionary<int, RobotDesc> robotDescs;
    private readonly Dictionary<int, List<RobotDesc>> levelRobots;
    public readonly List<AILevel> aiLevels;
    private RobotConfigs()
    {
        ais = new Dictionary<int, AI>();
        robotDescs = new Dictionary<int, RobotDesc>();
        levelRobots = new Dictionary<int, List<RobotDesc>>();
        aiLevels = new List<AILevel>();

        AIMgr aimg = Config.getCfgData<AIMgr>();
        foreach (AI ai in aimg.AI)
        {
            ais.Add(ai.level, ai);
        }
        
        RobotDescMgr remg = Config.getCfgData<RobotDescMgr>();
        foreach (RobotDesc desc in remg.RobotDesc)
        {
            robotDescs.Add(desc.id, desc);
            // Id 0 can still be fetched through GetRobotDesc but is left out of the per-level
            // pools used for random picks.
            if (desc.id != 0)
            {
                List<RobotDesc> descs;
                if (!levelRobots.TryGetValue(desc.level, out descs))
                {
                    descs = new List<RobotDesc>();
                    levelRobots.Add(desc.level, descs);
                }
                descs.Add(desc);
            }
        }

        AILevelMgr gamlvmg = Config.getCfgData<AILevelMgr>();
        foreach (AILevel level in gamlvmg.AILevel)
        {
            aiLevels.Add(level);
        }
    }

    private static RobotConfigs instance;
    public static RobotConfigs Instance
    {
        get
        {
            return instance ?? (instance = new RobotConfigs());
        }
    }

    public AI GetAIParams(int level)
    {
        AI param;
        return ais.TryGetValue(level, out param) ? param : null;
    }
    public AILevel GetAILevel(int id)
    {
        for (int i = 0; i < aiLevels.Count; i++)
        {
            if (aiLevels[i].id == id) return aiLevels[i];
        }
        return null;
    }
    /// <summary>
    /// Last AI level in config order. An empty list throws ArgumentOutOfRangeException.
    /// </summary>
    public AILevel LastAILevel
    {
        get
        {
            return aiLevels[aiLevels.Count - 1];
        } 
    }
    /// <summary>
    /// Picks uniformly among AI levels in the inclusive range. Random.Range with int arguments
    /// excludes its upper bound, so every collected key can be chosen. At least one key must lie in
    /// the range, since indexing an empty list throws.
    /// </summary>
    public int RandomLevel(int min, int max)
    {
        List<int> ids = new List<int>();
        foreach (int i in ais.Keys)
        {
            if (min <= i && i <= max)
            {
                ids.Add(i);
            }
        }
        return ids[Random.Range(0, ids.Count)];
    }

    public RobotDesc GetRobotDesc(int id)
    {
        RobotDesc desc;
        return robotDescs.TryGetValue(id, out desc) ? desc : null;
    }

    public RobotDesc RandomPrototype(int level, int camp)
    {
        List<RobotDesc> descs;
        if (levelRobots.TryGetValue(level, out descs) && descs.Count > 0)
        {
            List<RobotDesc> ds = new List<RobotDesc>();
            foreach (RobotDesc desc in descs)
            {
                // The camp comes from the role that CsRoleMgr returns for the description's
                // actorId. Descriptions without a role are skipped.
                var role = CsRoleMgr.instance.GetRoleById(desc.actorId);
                if (role != null && role.camp == camp)
                {
                    ds.Add(desc);
                }
            }

            if (ds.Count > 0)
            {
                return ds[Random.Range(0, ds.Count)];
            }
        }
        return null;
    }
}
