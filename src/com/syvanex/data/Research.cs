using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Player talent. A talent opens once unlockPoints talent points are spent and takes up to
    /// maxLevel points.
    /// </summary>
    [Serializable]
    public class Talent
    {
        public int id;
        public int type;
        public string name;
        public string info;
        public string icon;
        public int maxLevel;
        public int unlockPoints;
    }

    [Serializable]
    public class TalentMgr
    {
        public IList<Talent> Talent;
    }

    /// <summary>
    /// Research-center talent, bought with research points like Talent is with talent points.
    /// </summary>
    [Serializable]
    public class ResearchTalent
    {
        public int id;
        public int type;
        public string name;
        public string info;
        public string icon;
        public int maxLevel;
        public int unlockPoints;
    }

    [Serializable]
    public class ResearchTalentMgr
    {
        public IList<ResearchTalent> ResearchTalent;
    }

    [Serializable]
    public class Researcher
    {
        public int researchLevel;
        public bool defaultActived;
        /// <summary>
        /// Price of activating the researcher (gems, honor or game gold, the first one set).
        /// </summary>
        public int gem;
        public int bloodGem;
        public int gold;
    }

    [Serializable]
    public class ResearcherMgr
    {
        public IList<Researcher> Researcher;
    }

    /// <summary>
    /// Research step of a weapon: the parts sharing a modelType are the versions of one weapon,
    /// ordered by version. The id is the item id of that version.
    /// </summary>
    [Serializable]
    public class Part
    {
        public int id;
        public string name;
        public int modelType;
        public int version;
        /// <summary>
        /// Research points needed; 0 for none.
        /// </summary>
        public int price;
        /// <summary>
        /// Pieces needed, and the item id of the piece (0 for none).
        /// </summary>
        public int parts;
        public int pieceId;
        public int maxHolding;
        public int outPutParts;
    }

    [Serializable]
    public class PartsMgr
    {
        public IList<Part> Parts;
    }
}
