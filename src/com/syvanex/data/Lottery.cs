/*
 * Serializable records for lottery rewards (type, probability, base value and multipliers) and for
 * named score ranges, each with a container class holding a list of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.syvanex.data
{
    [Serializable]
    public class Lottery
    {
        public int id;
        public int rewardType;
        public int probability;
        public int basicValue;
        public float scoreMultiple;
        public int vipMultiple;
    }

    [Serializable]
    public class LotteryMgr
    {
        public IList<Lottery> Lottery;
    }

    [Serializable]
    public class LotteryRank
    {
        public int id;
        public string rank;
        public int lowScore;
        public int highScore;
    }

    [Serializable]
    public class LotteryRankMgr
    {
        public IList<LotteryRank> LotteryRank;
    }
}
