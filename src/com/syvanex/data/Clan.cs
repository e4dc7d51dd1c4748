using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Clan size step; rows are in ascending members order.
    /// </summary>
    [Serializable]
    public class ClanExpansion
    {
        public int members;
    }

    [Serializable]
    public class ClanExpansionMgr
    {
        public List<ClanExpansion> ClanExpansion;
    }

    [Serializable]
    public class ClanFlag
    {
        public int id;
        public string icon;
    }

    [Serializable]
    public class ClanFlagMgr
    {
        public List<ClanFlag> ClanFlag;
    }

    [Serializable]
    public class ClanIcon
    {
        public int id;
        public string icon;
    }

    [Serializable]
    public class ClanIconMgr
    {
        public IList<ClanIcon> ClanIcon;
    }

    /// <summary>
    /// Clan level, one row per level from 1; color is the NGUI hex color of the clan name, empty
    /// for none.
    /// </summary>
    [Serializable]
    public class ClanRank
    {
        public string color;
    }

    [Serializable]
    public class ClanRankMgr
    {
        public List<ClanRank> ClanRank;
    }
}
