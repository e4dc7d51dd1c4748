using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// The star levels of a gacha pool's best (five-star) and second best (four-star) prizes.
    /// </summary>
    [Serializable]
    public class UIGachaType
    {
        public GachaType gachaType;
        public int fiveStarLevel;
        public int fourStarLevel;
    }

    [Serializable]
    public class UIGachaTypeMgr
    {
        public IList<UIGachaType> UIGachaType;
    }
}
