using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Robot AI parameters for one robot level. viewAngle is the full view cone in degrees; the
    /// times are in seconds.
    /// </summary>
    [Serializable]
    public class AI
    {
        public int level;
        public float visionRange;
        public float hearRange;
        public float viewAngle;
        public float dodgeFreq;
        public float dodgeTime;
        public float dodgeWave;
        public int reloadCover;
        public int reloadActive;
        public float idleTime;
        public float idleWave;
        public float seekFreq;
        public int fireDodging;
        public int pursueTime;
    }

    [Serializable]
    public class AIMgr
    {
        public IList<AI> AI;
    }

    /// <summary>
    /// Robot match level the player can pick, with its rewards, the map it is fought on and the
    /// number of robots on each side (alliance: the user's side 1, rebel: side 2).
    /// </summary>
    [Serializable]
    public class AILevel
    {
        public int id;
        public string name;
        public string info;
        public int levelHead;
        public int rewardGold;
        public int rewardGem;
        public int rewardBloodGem;
        public int mapId;
        public int alliance;
        public int rebel;
    }

    [Serializable]
    public class AILevelMgr
    {
        public IList<AILevel> AILevel;
    }

    /// <summary>
    /// Robot prototype: its name, level and role (actorId). Id 0 is never picked at random.
    /// </summary>
    [Serializable]
    public class RobotDesc
    {
        public int id;
        public string name;
        public int level;
        public int actorId;
    }

    [Serializable]
    public class RobotDescMgr
    {
        public IList<RobotDesc> RobotDesc;
    }
}
