/*
 * Builds the range tables from config the first time Instance is read: waves are turned into
 * RangeWave objects and sorted by id, and harrows, boxes and target rewards are keyed by id.
 * FirstWave and GetNextWave hand out the same stored RangeWave objects after calling Reset on
 * them, so their spawn counters start again from zero each time a wave is fetched.
 */
using System.Collections.Generic;
using com.syvanex.data;
using Random = UnityEngine.Random;

public class RangeConfigs
{
    private readonly List<RangeWave> waves;
    private readonly Dictionary<int, Harrow> harrows;
    private readonly Dictionary<int, Box> boxs;
    private readonly Dictionary<int, TargetReward> rangeRewards;
    private RangeConfigs()
    {
        waves = new List<RangeWave>();
        harrows = new Dictionary<int, Harrow>();
        boxs = new Dictionary<int, Box>();
        rangeRewards = new Dictionary<int, TargetReward>();

        WaveMgr wmg = Config.getCfgData<WaveMgr>();
        foreach (Wave wave in wmg.Wave)
        {
            RangeWave rngw = new RangeWave();
            waves.Add(rngw.Clone(wave));
        }
        // Ascending order lets GetNextWave return the first larger id it meets and treat the final
        // entry as the highest.
        waves.Sort(CompareWave);

        HarrowMgr harmg = Config.getCfgData<HarrowMgr>();
        foreach (Harrow harrow in harmg.Harrow)
        {
            // Add throws on a repeated id, here and for boxes and rewards alike.
            harrows.Add(harrow.id, harrow);
        }

        BoxMgr bomg = Config.getCfgData<BoxMgr>();
        foreach (Box box in bomg.Box)
        {
            boxs.Add(box.id, box);
        }

        TargetRewardMgr tarmg = Config.getCfgData<TargetRewardMgr>();
        foreach (TargetReward reward in tarmg.TargetReward)
        {
            rangeRewards.Add(reward.id,reward);
        }
    }

    private static RangeConfigs instance;
    public static RangeConfigs Instance
    {
        get
        {
            return instance ?? (instance = new RangeConfigs());
        }
    }

    public RangeWave FirstWave()
    {
        return waves[0].Reset();
    }

    /// <summary>
    /// With wave ids 1, 2 and 5, id 2 or 3 gives wave 5, and id 5 or 7 gives wave 5 again, so play
    /// stays on the last wave.
    /// </summary>
    public RangeWave GetNextWave(int id)
    {
        var last = waves[waves.Count - 1];
        if (id >= last.id) return last.Reset();
        for (int i = 0; i < waves.Count; i++)
        {
            if(waves[i].id > id)
                return waves[i].Reset();
        }
        return last.Reset();
    }

    public Harrow GetHarrow(int id)
    {
        Harrow harrow;
        return harrows.TryGetValue(id, out harrow) ? harrow : null;
    }

    public Box GetBox(int id)
    {
        Box box;
        return boxs.TryGetValue(id, out box) ? box : null;
    }

    public TargetReward GetReward(int index)
    {
        TargetReward reward;
        return rangeRewards.TryGetValue(index, out reward) ? reward : null;
    }

    private static int CompareWave(RangeWave x, RangeWave y)
    {
        return x.id - y.id;
    }
}
