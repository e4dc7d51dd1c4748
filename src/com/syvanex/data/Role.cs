using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Playable role (actor). camp is 1 or 2 for humans and 3 for zombies; fp and tp are the
    /// first- and third-person model names.
    /// </summary>
    [Serializable]
    public class Role
    {
        public int id;
        public string name;
        public int camp;
        public int gender;
        public int language;
        public string icon;
        public string fp;
        public string tp;
        public string fpBio;
        /// <summary>
        /// Gem price; below 0 for a role that cannot be bought.
        /// </summary>
        public int gem;
        /// <summary>
        /// Rental time in seconds; 0 or less for a permanent role.
        /// </summary>
        public int time;
        /// <summary>
        /// 0 hides the role from the role lists.
        /// </summary>
        public int visible;
        public int offsetX;
        public int addHp;
        /// <summary>
        /// BioProperty and BioSkill row ids of a zombie role.
        /// </summary>
        public int bioProperty;
        public int bioSkill;
    }

    [Serializable]
    public class RoleMgr
    {
        public IList<Role> Role;
    }

    /// <summary>
    /// Movement and claw attack of a zombie role. The audio fields are Audio row ids.
    /// </summary>
    [Serializable]
    public class BioProperty
    {
        public int id;
        public float walkSpeed;
        public float runSpeed;
        public float crouchSpeed;
        public float jumpHeight;
        public float healWait;
        public float healSpeed;
        public float atkRate;
        public float range;
        public float fanAngle;
        public float atkSpeed;
        public int takeAudio;
        public int bodyAudio;
        public int wallAudio;
        public int fireAudio;
        public int deadAudio;
        /// <summary>
        /// Kill-feed sprite of the claw, and health a zombie gains per level.
        /// </summary>
        public string Sketch;
        public int hpPlus;
    }

    [Serializable]
    public class BioPropertyMgr
    {
        public IList<BioProperty> BioProperty;
    }

    /// <summary>
    /// Zombie skill. Which kind it is follows from the fields set: rage (rage*), steel (steel*) or
    /// fog (fog*, jumpSpeedRate). The *CrickMinus and jumpSpeedRate values are percentages.
    /// </summary>
    [Serializable]
    public class BioSkill
    {
        public int id;
        public string name;
        public string info;
        public string icon;
        public float cd;
        public float duration;
        public string uiEffect;
        public string modelEffect;
        public int rageHpMinus;
        public float rageSpeedPlus;
        public int rageCrickMinus;
        public int steelHpRate;
        public int steelAcRate;
        public int steelCrickMinus;
        public float fogSpeedMinus;
        public int jumpSpeedRate;
        public int fogDetect;
    }

    [Serializable]
    public class BioSkillMgr
    {
        public IList<BioSkill> BioSkill;
    }

    /// <summary>
    /// Player head icon; vip and giftId, when above 0, are the VIP level or gift needed to use it.
    /// </summary>
    [Serializable]
    public class Head
    {
        public int id;
        public string head;
        public int vip;
        public int giftId;
    }

    [Serializable]
    public class HeadMgr
    {
        public IList<Head> Head;
    }

    /// <summary>
    /// First and second halves that random player names are made of.
    /// </summary>
    [Serializable]
    public class PlayerName1
    {
        public string name;
    }

    [Serializable]
    public class PlayerName1Mgr
    {
        public IList<PlayerName1> PlayerName1;
    }

    [Serializable]
    public class PlayerName2
    {
        public string name;
    }

    [Serializable]
    public class PlayerName2Mgr
    {
        public IList<PlayerName2> PlayerName2;
    }
}
