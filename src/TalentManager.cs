using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.task;

/// <summary>
/// The role's talents (bought with points earned by levelling) and research talents (bought with
/// research points), as the game server syncs them.
/// </summary>
public static partial class TalentManager
{
    /// <summary>
    /// Talent id to the level bought in it.
    /// </summary>
    static readonly Dictionary<int, int> talents = new Dictionary<int, int>();
    static readonly Dictionary<int, int> researchTalents = new Dictionary<int, int>();

    /// <summary>
    /// Unspent talent points.
    /// </summary>
    static int talentPoint;

    /// <summary>
    /// Unspent research points.
    /// </summary>
    public static int researchPoint { get; private set; }

    /// <summary>
    /// A talent reached a new level: (talent id, level).
    /// </summary>
    public static event Action<int, int> TalentAdded;
    public static event Action<int, int> ResearchAdded;

    /// <summary>
    /// The spendable talent points changed; told the new count.
    /// </summary>
    public static event Action<int> TalentChanged;
    public static event Action<int> ResearchChanged;

    /// <summary>
    /// Whether any points can be spent may have changed.
    /// </summary>
    public static event Action PointChanged;

    public static event Action AllSync;

    /// <summary>
    /// The talents of a kind were reset: 1 talents, 2 research talents.
    /// </summary>
    public static event Action<int> TalentReset;

    public static int UsedTalentPoint
    {
        get { return Sum(talents); }
    }

    public static int UsedResearchPoint
    {
        get { return Sum(researchTalents); }
    }

    /// <summary>
    /// Unspent talent points that can still be spent: no more than the levels left to buy.
    /// </summary>
    public static int VisibleTalentPoint
    {
        get { return Math.Max(0, Math.Min(talentPoint, GameData.instance.TalentPointMax - UsedTalentPoint)); }
    }

    public static int VisibleResearchPoint
    {
        get { return Math.Max(0, Math.Min(researchPoint, GameData.instance.ResearchPointMax - UsedResearchPoint)); }
    }

    public static bool PointAvailable
    {
        get { return VisibleTalentPoint > 0 || VisibleResearchPoint > 0; }
    }

    public static int GetTalentPoint(int talentid)
    {
        int level;
        talents.TryGetValue(talentid, out level);
        return level;
    }

    public static int GetResearchTalentPoint(int talentid)
    {
        int level;
        researchTalents.TryGetValue(talentid, out level);
        return level;
    }

    /// <summary>
    /// The levels bought in all talents of a type (TalentType).
    /// </summary>
    public static int GetTalentPoints(int type)
    {
        int points = 0;
        foreach (KeyValuePair<int, int> pair in talents)
        {
            Talent talent = GameData.instance.GetTalent(pair.Key);
            if (talent != null && talent.type == type)
                points += pair.Value;
        }
        return points;
    }

    /// <summary>
    /// How far the talents of a type are bought, from 0 to 1.
    /// </summary>
    public static float TalentProgress(int type)
    {
        int max = 0;
        foreach (Talent talent in GameData.instance.Talents.Values)
        {
            if (talent.type == type)
                max += talent.maxLevel;
        }
        return max > 0 ? (float)GetTalentPoints(type) / max : 0f;
    }

    /// <summary>
    /// The bonus of a research type (ResearchType): the levels bought in its research talents.
    /// </summary>
    public static int GetResearchIncome(int type)
    {
        int points = 0;
        foreach (KeyValuePair<int, int> pair in researchTalents)
        {
            ResearchTalent talent = GameData.instance.GetResearchTalent(pair.Key);
            if (talent != null && talent.type == type)
                points += pair.Value;
        }
        return points;
    }

    public static float ResearchTalentProgress(int type)
    {
        int max = 0;
        foreach (ResearchTalent talent in GameData.instance.ResearchTalents.Values)
        {
            if (talent.type == type)
                max += talent.maxLevel;
        }
        return max > 0 ? (float)GetResearchIncome(type) / max : 0f;
    }

    /// <summary>
    /// The name of a research type; like talent type names, the last row of the type gives it.
    /// </summary>
    public static string GetResearchName(int type)
    {
        string name = string.Empty;
        foreach (ResearchTalent talent in GameData.instance.ResearchTalents.Values)
        {
            if (talent.type == type)
                name = talent.name;
        }
        return name;
    }

    public static void GoAddTalent(int talentid)
    {
        GsServer.Instance.Send(new CsAddTalent(talentid));
    }

    public static void GoAddResearchTalent(int talentid)
    {
        GsServer.Instance.Send(new CsAddResearchTalent(talentid));
    }

    public static void Sync(ScTalentSync sync)
    {
        Copy(sync.talents, talents);
        Copy(sync.researchtalents, researchTalents);
        talentPoint = sync.point;
        researchPoint = sync.researchpoint;
        if (AllSync != null) AllSync();
        if (PointChanged != null) PointChanged();
    }

    public static void TalentSync(int point)
    {
        talentPoint = point;
        if (TalentChanged != null) TalentChanged(VisibleTalentPoint);
        if (PointChanged != null) PointChanged();
    }

    public static void ResearchTalentSync(int point)
    {
        researchPoint = point;
        if (ResearchChanged != null) ResearchChanged(researchPoint);
        if (PointChanged != null) PointChanged();
    }

    public static void AddTalent(int talentid, int level)
    {
        talents[talentid] = level;
        if (TalentAdded != null) TalentAdded(talentid, level);
        if (PointChanged != null) PointChanged();
    }

    public static void AddResearchTalent(int talentid, int level)
    {
        researchTalents[talentid] = level;
        if (ResearchAdded != null) ResearchAdded(talentid, level);
        if (PointChanged != null) PointChanged();
    }

    /// <summary>
    /// The spent points come back through the server's point sync.
    /// </summary>
    public static void ResetTalent(int type)
    {
        if (type == 1)
            talents.Clear();
        else
            researchTalents.Clear();
        if (TalentReset != null) TalentReset(type);
        if (PointChanged != null) PointChanged();
    }

    static int Sum(Dictionary<int, int> levels)
    {
        int sum = 0;
        foreach (int level in levels.Values)
            sum += level;
        return sum;
    }

    static void Copy(Dictionary<int, int> from, Dictionary<int, int> to)
    {
        to.Clear();
        if (from == null)
            return;
        foreach (KeyValuePair<int, int> pair in from)
            to[pair.Key] = pair.Value;
    }
}
