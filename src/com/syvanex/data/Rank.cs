using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Player rank (level), one row per level from 1; exp is the experience needed for it.
    /// </summary>
    [Serializable]
    public class Rank
    {
        public int id;
        public int group;
        public string rankName;
        public string icon;
        public int exp;
    }

    [Serializable]
    public class RankMgr
    {
        public IList<Rank> Rank;
    }

    [Serializable]
    public class RankGroup
    {
        public int id;
        public string group;
    }

    [Serializable]
    public class RankGroupMgr
    {
        public IList<RankGroup> RankGroup;
    }

    /// <summary>
    /// Medal, one row per id from 1.
    /// </summary>
    [Serializable]
    public class Medal
    {
        public int id;
        public string name;
        public string info;
        public string icon;
        public int levelType;
    }

    [Serializable]
    public class MedalMgr
    {
        public IList<Medal> Medal;
    }

    /// <summary>
    /// Feature unlocked at a rank level, looked up by its name.
    /// </summary>
    [Serializable]
    public class RankUnlock
    {
        public string name;
        public int level;
        public string title;
        public string desc;
    }

    [Serializable]
    public class RankUnlockMgr
    {
        public IList<RankUnlock> RankUnlock;
    }
}
