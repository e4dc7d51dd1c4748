using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// A point of a level's logic data, in floats.
    /// </summary>
    [Serializable]
    public class Vec3
    {
        public float x;
        public float y;
        public float z;
    }

    [Serializable]
    public class Vec4
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }

    /// <summary>
    /// A placed transform: position and rotation.
    /// </summary>
    [Serializable]
    public class Loc
    {
        public Vec3 pos;
        public Vec4 rot;
    }

    /// <summary>
    /// The spawn points of a level, as LogicData reads them off its children named like the
    /// fields: the police's and the terrists' points, as in the level's SpawnPoints.
    /// </summary>
    [Serializable]
    public class BornPos
    {
        public IList<Loc> police;
        public IList<Loc> terrist;
    }
}
