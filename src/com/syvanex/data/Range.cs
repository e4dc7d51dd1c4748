using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Shooting-range wave: the target (Harrow) and crate (Box) ids spawned during cutoff seconds,
    /// per distance, in normal and crazy mode, plus a count of random picks from a pool.
    /// RangeWave turns a row into its runtime state.
    /// </summary>
    [Serializable]
    public class Wave
    {
        public int id;
        public float cutoff;
        public IList<int> harrowNearNormalIds;
        public IList<int> harrowNearCrazeIds;
        public IList<int> harrowMiddleNormalIds;
        public IList<int> harrowMiddleCrazeIds;
        public IList<int> harrowFarNormalIds;
        public IList<int> harrowFarCrazeIds;
        public int harrowRandCount;
        public IList<int> harrowRandIds;
        public IList<int> boxNormals;
        public IList<int> boxCrazes;
        public int boxRandCount;
        public IList<int> boxRandIds;
    }

    [Serializable]
    public class WaveMgr
    {
        public IList<Wave> Wave;
    }

    /// <summary>
    /// Shooting-range target. The *Buff values are what hitting it gives, gunGain the guns it
    /// grants; audio and effect are Audio and FightEffect ids.
    /// </summary>
    [Serializable]
    public class Harrow
    {
        public int id;
        public string resource;
        public int hp;
        public int score;
        public int state;
        public int hpBuff;
        public int ammoBuff;
        public int timeBuff;
        public int audio;
        public int effect;
        public IList<int> gunGain;
        public float lifeTime;
        public float inSpeed;
        public float outSpeed;
        public float swaySpeed;
        public float swayScope;
    }

    [Serializable]
    public class HarrowMgr
    {
        public IList<Harrow> Harrow;
    }

    /// <summary>
    /// Shooting-range crate, like Harrow but exploding; dirChangeGap is the seconds between
    /// direction changes, 0 for none.
    /// </summary>
    [Serializable]
    public class Box
    {
        public int id;
        public string resource;
        public int hp;
        public int score;
        public int state;
        public int hpBuff;
        public int ammoBuff;
        public int timeBuff;
        public int explodeScope;
        public int flareTime;
        public int audio;
        public int effect;
        public IList<int> gunGain;
        public float lifeTime;
        public float inSpeed;
        public float outSpeed;
        public float dirChangeGap;
    }

    [Serializable]
    public class BoxMgr
    {
        public IList<Box> Box;
    }

    /// <summary>
    /// Shooting-range reward for reaching score.
    /// </summary>
    [Serializable]
    public class TargetReward
    {
        public int id;
        public int score;
        public int rewardEXP;
        public int rewardGold;
        public int rewardBloodGem;
    }

    [Serializable]
    public class TargetRewardMgr
    {
        public IList<TargetReward> TargetReward;
    }
}
