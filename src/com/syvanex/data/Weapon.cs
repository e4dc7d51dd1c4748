using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Gun table row, keyed by the gun's item id. The *Bar values are the 0 to 100 ratings shown
    /// in the detail panels, each with the bonus an upgrade adds in *BarAddend.
    /// </summary>
    [Serializable]
    public class Gun
    {
        public int id;
        public int actType;
        public int shootType;
        /// <summary>
        /// Seconds between shots; an equipped sight adds its fireSpeedDown.
        /// </summary>
        public float shootSpeed;
        public int firePerShoot;
        public float shootInterval;
        public int bulletPerShoot;
        public int shellJump;
        public float speedDown;
        public float drawSpeed;
        public float minDistributionStand;
        public float minDistributionCrouch;
        public float minDistributionRun;
        public float minDistributionWalk;
        public float minDistributionCrouchWalk;
        public float minDistributionCrouchJump;
        public float distributionPlusPerBulletStand;
        public float distributionPlusPerBulletCrouch;
        public float distributionPlusPerBulletRun;
        public float distributionPlusPerBulletWalk;
        public float distributionPlusPerBulletCrouchWalk;
        public float distributionPlusPerBulletJump;
        public float maxDistributionStand;
        public float maxDistributionCrouch;
        public float maxDistributionRun;
        public float maxDistributionWalk;
        public float maxDistributionCrouchWalk;
        public float maxDistributionCrouchJump;
        public float distributionRecovery;
        public int grapeshotdistribution;
        public float crosshairJumpL;
        public float crosshairJumpH;
        public float cameraJumpX;
        public float cameraJumpY;
        public float cameraRecovery;
        public float hitRange;
        public float maximumRange;
        public int effectiveRange;
        public int penetration;
        /// <summary>
        /// Rounds per clip, and total rounds including the loaded clip.
        /// </summary>
        public int clip;
        public int ammo;
        /// <summary>
        /// Extra rounds, and extra bio rounds, granted by each matching ammo bag.
        /// </summary>
        public int ammoAdd;
        public int ammoBio;
        public int vipAmmo;
        /// <summary>
        /// Sight row id; -1 for none.
        /// </summary>
        public int sightID;
        public float recoil;
        public float maxRecoil;
        public float recoilRecover;
        public float retract;
        public float retractMax;
        public float retractSpeed;
        public float retractRecover;
        public float retractKeep;
        /// <summary>
        /// Reload stage durations in seconds.
        /// </summary>
        public IList<float> reloadSpeed;
        public int reloadType;
        public float shellDelay;
        public float shellPosY;
        public float shellPosZ;
        public int fx;
        /// <summary>
        /// Effect name suffix number; 0 for none.
        /// </summary>
        public int suffix;
        /// <summary>
        /// Knock-back a hit puts on a zombie: its duration and speed.
        /// </summary>
        public float bioHit;
        public float bioHitSpeed;
        public int bioBar;
        public string spSkill;
        public int damageBar;
        public int damageBarAddend;
        public int shootSpeedBar;
        public int shootSpeedBarAddend;
        public int DistributionBar;
        public int DistributionBarAddend;
        public int cameraJumpBar;
        public int cameraJumpBarAddend;
        public int runBar;
        public int runBarAddend;
        public int rangeBar;
        public int rangeBarAddend;
        public int penetrationBar;
        public int penetrationBarAddend;
    }

    [Serializable]
    public class GunMgr
    {
        public IList<Gun> Gun;
    }

    [Serializable]
    public class WeaponSightOffset
    {
        public int id;
        public float offsetZ;
    }

    [Serializable]
    public class WeaponSightOffsetMgr
    {
        public IList<WeaponSightOffset> WeaponSightOffset;
    }

    [Serializable]
    public class Sight
    {
        public int id;
        public int type;
        public float zoom;
        public float zoomTime;
        public float zoomDuration;
        public float openingZoom;
        public float fireSpeedDown;
    }

    [Serializable]
    public class SightMgr
    {
        public IList<Sight> Sight;
    }

    [Serializable]
    public class Ammo
    {
        public int id;
        /// <summary>
        /// Shop rows selling this ammo for gold and for gems; 0 when not sold that way.
        /// </summary>
        public int goldShopId;
        public int gemShopId;
        public int damagePlusBar;
        public int penetrationPlusBar;
        public int rangePlusBar;
    }

    [Serializable]
    public class AmmoMgr
    {
        public IList<Ammo> Ammo;
    }

    /// <summary>
    /// Ammo bag: type 0 adds a gun's ammoAdd, type 1 its ammoBio, for the gun subtypes listed.
    /// </summary>
    [Serializable]
    public class Ammobag
    {
        public int id;
        public int type;
        public IList<int> gunSubType;
    }

    [Serializable]
    public class AmmobagMgr
    {
        public IList<Ammobag> Ammobag;
    }

    [Serializable]
    public class Armor
    {
        public int id;
        /// <summary>
        /// Damage formula terms: the coefficients scale with the attack's penetration, the
        /// changes are subtracted from the armor and health damage rates.
        /// </summary>
        public float acCoefficient;
        public float hpCoefficient;
        public float AcChange;
        public float DamageChange;
        public int ArmorBar;
        public int ArmorBarAddend;
        public int bulletProtectionBar;
        public int bulletProtectionBarAddend;
        public int blastProtectionBar;
        public int blastProtectionBarAddend;
        public int speedBar;
        public int speedBarAddend;
    }

    [Serializable]
    public class ArmorMgr
    {
        public IList<Armor> Armor;
    }

    [Serializable]
    public class Melee
    {
        public int id;
        public int actType;
        public float speed;
        public float range;
        public float fanAngle;
        public int fx;
        public string bodyAudioSource;
        public string wallAudioSource;
        public float hitAudioDelay;
        public int damageBar;
        public int atkSpeedBar;
    }

    [Serializable]
    public class MeleeMgr
    {
        public IList<Melee> Melee;
    }

    [Serializable]
    public class Grenade
    {
        public int id;
        public float flexibility;
        public float blastTime;
        public float impactRange;
        public float impactTime;
        public float falloff;
        public int blastRange;
        /// <summary>
        /// Audio ids of the pick-up and blast sounds, and FightEffect id of the blast.
        /// </summary>
        public int takinSound;
        public int blastSound;
        public int blastEffect;
        public int blindTime;
        public int blastType;
        public int bar;
        public int impactRangeBar;
        public int bioBar;
    }

    [Serializable]
    public class GrenadeMgr
    {
        public IList<Grenade> Grenade;
    }

    /// <summary>
    /// Launcher weapon; missile is the Grenade row it fires, 0 for none.
    /// </summary>
    [Serializable]
    public class Launcher
    {
        public int id;
        public int actType;
        public float shootFreq;
        public float launchTime;
        public float launchSpeed;
        public float fillTime;
        public float boostY;
        public int missile;
        public float missileScale;
    }

    [Serializable]
    public class LauncherMgr
    {
        public IList<Launcher> Launcher;
    }

    [Serializable]
    public class SAPI
    {
        public int id;
        public int sapiBar;
    }

    [Serializable]
    public class SAPIMgr
    {
        public IList<SAPI> SAPI;
    }

    /// <summary>
    /// Damage multiplier for one hit part (1 to 5).
    /// </summary>
    [Serializable]
    public class DamageCoefficient
    {
        public int hitPartId;
        public float Coefficient;
    }

    [Serializable]
    public class DamageCoefficientMgr
    {
        public IList<DamageCoefficient> DamageCoefficient;
    }
}
