using System.Collections.Generic;
using UnityEngine;

namespace gcode
{
    /// <summary>
    /// A spawn: where the role appears, as which actor, with what health, armour, stars and
    /// equipment (slot to item id) and how many shop bullets for the main and minor gun. The room
    /// server sends it as ScBorn; the offline server makes it itself.
    /// </summary>
    public class BornData
    {
        public int roleid;
        public Vector3 pos;
        public Quaternion quat = Quaternion.identity;
        public int actorid;
        public float hp;
        public int ac;
        public float hpmax;
        public int acmax;
        public int sapihp;
        public int stars;
        public Dictionary<int, int> equipmap = new Dictionary<int, int>();
        public int mainbullet;
        public int minorbullet;
    }
}
