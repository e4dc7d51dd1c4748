/*
 * Base for weapons held by a Warrior. Attach binds the host and ammo, then ResetWeapon clears
 * state and starts the subclass TakeIn coroutine. Attack sends the user's weapon to FireTask and
 * other warriors' weapons to OneShot, both gated by IsIdle, which reads three parity-packed flags.
 * Awake finds the muzzle flash, point light, smoke and FX children once, and PlayEffects and
 * StopEffects switch them per shot. Hit turns a raycast hit into a TargetHit for a living
 * opponent, and takeTime and fireTime cache animation lengths for subclasses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.gclient;

public abstract class AWeapon : AObject
{
    /// <summary>
    /// Gun kinds of shootType. Variety (2) fires while held and recovers on release.
    /// </summary>
    public enum ShootType
    {
        Variety = 2,
        Sniper = 3
    }

    public int actType = 1;
    public int shootType = 3;

    [HideInInspector]
    protected int _ammoid = -1;

    [HideInInspector]
    public int ammoReserve = -1;

    [HideInInspector]
    public int ammoInClip = -1;
    protected bool operating = false;
    protected bool prepared;

    //用位运算,替换原来布尔变量,用法Get/Set
    private int takeIningInt = 0; //(takeIningInt & 1) == 1
    private int firingInt = 0;
    private int reloadingInt = 0;
    protected AnimationAct WeaponAnimator { get; private set; }
    /// <summary>
    /// Each flag is kept as a counter whose low bit is the value, and the setter increments only on
    /// a change: from 0, setting true gives 1, setting true again keeps 1, and setting false gives
    /// 2, which reads false.
    /// </summary>
    public bool TakeIning
    {
        protected set
        {
            bool oldValue = (takeIningInt & 1) == 1;
            if (oldValue == value) return;
            ++takeIningInt;
        }
        get { return (takeIningInt & 1) == 1; }
    }
    public bool Firing
    {
        protected set
        {
            bool oldValue = (firingInt & 1) == 1;
            if (oldValue == value) return;
            ++firingInt;
        }
        get { return (firingInt & 1) == 1; }
    }
    public bool Reloading
    {
        protected set
        {
            bool oldValue = (reloadingInt & 1) == 1;
            if (oldValue == value) return;
            ++reloadingInt;
        }
        get { return (reloadingInt & 1) == 1; }
    }
    public MuzzleFlashType muzzleFlashType;

    protected Warrior warrior;
    protected System.Object attackParams;

    //预制体属性
    protected Transform firePoint;
    protected Transform cachedTrans;

    //由子类继承覆盖
    public abstract float ShootFreq
    {
        get;
    }

    //枪口火焰，闪光和烟管理
    protected GameObject muzzleFlash;
    protected Renderer muzzleRender;
    protected Transform muzzleFlashTrans;

    protected Light shotLight;
    protected ParticleEmitter shotsmoke;

    protected GameObject fxObj;
    protected Transform fxObjTrans;
    private GameObject cachedGo;
    protected List<TargetHit> cachedTargetHits;
    /// <summary>
    /// Setting _takeTime and _fireTime to -1 makes takeTime and fireTime ask the animator on their
    /// first read.
    /// </summary>
    protected AWeapon()
    {
        actType = 1;
        shootType = 3;
        _ammoid = -1;
        ammoReserve = -1;
        ammoInClip = -1;

        cachedTargetHits = new List<TargetHit>(3);

        _takeTime = -1;
        _fireTime = -1;
    }
    /// <summary>
    /// True when an ammo id has been set and is not the other excluded id; PlayEffects uses it to
    /// choose between Colors.AmmoCart and Colors.AmmoNormal.
    /// </summary>
    protected bool ShopState { get { return _ammoid != -1 && _ammoid != 900000; } }

    /// <summary>
    /// Order matters: SetPlayer assigns warrior before the light range and ResetWeapon read
    /// warrior.isUser, and SetAmmo runs before ResetWeapon starts TakeIn.
    /// </summary>
    public void Attach(Warrior host, int weaponid, int idammo, int reserve, int inClip)
    {
        Synch(weaponid);
        SetPlayer(host);
        if (shotLight != null)
        {
            // Other players' weapons get range 3, and the user's or an unowned weapon gets 10;
            // shotLight is non-null here only in black mode, because Awake drops it otherwise.
            shotLight.range = (warrior != null && !warrior.isUser) ? 3 : 10;
        }

        SetAmmo(idammo, reserve, inClip);
        ResetWeapon();
    }
    public virtual void Recover() { }
    public virtual void ClipEmpty() { }
    public virtual void FillBulletBegin() { }
    public virtual void FillBulletStop(int times) { }
    public virtual void ReFull(bool all = true) { }
    /// <summary>
    /// Idle only when not firing, reloading or taking in; Attack starts nothing while any of these
    /// is set.
    /// </summary>
    public virtual bool IsIdle() { return !Firing && !Reloading && !TakeIning; }

    public virtual bool IsClipFull
    {
        get { return true; }
    }

    public virtual bool IsReserveEmpty
    {
        get
        {
            return ammoReserve <= 0;
        }
    }

    public virtual bool IsClipEmpty
    {
        get
        {
            return false;
        }
    }

    public bool PrepareEnabled { get; protected set; }

    public bool Praparing
    {
        get
        {
            return operating || prepared;
        }
    }
    public virtual int PrepareType { get { return -1; } }
    public virtual float Zoom { get { return 1; } }

    public virtual bool HasPrepare { get { return false; } }

    public virtual bool Prepared { get { return prepared; } }
    public virtual void Prepare(bool enable, bool acc = false) { }

    public virtual float ReloadGap { get { return 0; } }

    /// <summary>
    /// The user's weapon ignores data and starts FireTask. Other warriors' weapons store data in
    /// attackParams and fire OneShot only when the clip is not empty, which the base IsClipEmpty
    /// always allows.
    /// </summary>
    public override void Attack(object data = null)
    {
        if (warrior.isUser)
        {
            if (IsIdle()) StartCoroutine(FireTask());
            return;
        }
        attackParams = data;
        if (IsIdle() && !IsClipEmpty)
        {

            StartCoroutine(OneShot());
        }
    }

    protected virtual IEnumerator TakeIn() { yield return 0; }
    protected virtual IEnumerator FireTask() { yield return 0; }
    protected virtual IEnumerator OneShot() { yield return 0; }

    protected void SetPlayer(Warrior attachedWarrior)
    {
        // Returns early for the same warrior, so re-attaching to one host neither looks up the
        // animator nor broadcasts WeaponSwitched again; attachedWarrior must not be null, since
        // isUser is read below.
        if (warrior == attachedWarrior) return;

        warrior = attachedWarrior;
        // The user's weapon animates with its own AnimationAct and other weapons with the
        // warrior's; the chosen one must exist, because SetPlayer is called on it at once.
        WeaponAnimator = warrior.isUser ? GetComponent<AnimationAct>() : warrior.GetComponent<AnimationAct>();
        WeaponAnimator.SetPlayer(warrior);
        warrior.BroadcastMessage("WeaponSwitched", this, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void SetAmmo(int idammo, int reserve = -1, int inClip = -1)
    {
        ammoid = idammo;
        ammoInClip = inClip;
        ammoReserve = reserve;
    }

    public virtual int ammoid
    {
        get
        {
            return _ammoid;
        }
        set
        {
            _ammoid = value;
        }
    }

    protected virtual void Initialize() { }

    /// <summary>
    /// fxtype 0 or dark mode hides the whole FX object. Otherwise the first fxtype children are
    /// shown and the rest hidden, so fxtype 2 with three children shows children 0 and 1 and hides
    /// 2. A negative fxtype shows the FX object with every child hidden.
    /// </summary>
    protected void AttachFX(int fxtype)
    {
        if (fxObj != null)
        {
            bool enabled = ((fxtype != 0) && !client.DataPool.IsDarkMode);
            fxObj.SetActive(enabled);
            if (enabled)
            {
                if (fxObjTrans == null) fxObjTrans = fxObj.transform;
                int activCount = Mathf.Min(fxtype, fxObjTrans.childCount);
                int i = 0;
                for (; i < activCount; i++)
                {
                    fxObjTrans.GetChild(i).gameObject.SetActive(true);
                }
                while (i < fxObjTrans.childCount)
                {
                    fxObjTrans.GetChild(i).gameObject.SetActive(false);
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Clears every state flag through its setter, runs the subclass Initialize, puts the user's
    /// muzzle flash on layer 9, stops any showing effects and starts TakeIn as a coroutine.
    /// </summary>
    protected virtual void ResetWeapon()
    {
        TakeIning = false;
        Reloading = false;
        Firing = false;
        operating = prepared = false;
        PrepareEnabled = false;

        Initialize();

        if (muzzleFlash != null)
        {
            if (warrior.isUser) NGUITools.SetLayer(muzzleFlash, 9);
        }
        StopEffects();
        StartCoroutine(TakeIn());
    }

    protected override void Awake()
    {
        cachedTrans = transform;
        cachedGo = gameObject;
        cachedGo.AddComponent<ShaderFilter>();

        // Effect children are looked up under an "Effets" transform found at any depth; without
        // it, firePoint falls back to the weapon's own transform and the flash, light and smoke
        // stay null.
        Transform effets = cachedTrans.FindChildrenRecursive("Effets");
        Transform trans;
        if (effets != null)
        {
            firePoint = effets.Find("FirePoint");

            trans = effets.Find("Point light");
            shotLight = trans == null ? null : trans.light;

            muzzleFlashTrans = effets.Find("MuzzleFlash");
            if (muzzleFlashTrans != null)
            {
                muzzleFlash = muzzleFlashTrans.gameObject;
                // The first child of MuzzleFlash, if there is one, supplies the renderer whose
                // materials PlayEffects recolours.
                muzzleRender = muzzleFlashTrans.childCount <= 0 ? null : muzzleFlashTrans.GetChild(0).GetComponent<Renderer>();
            }
            else
            {
                muzzleFlash = null;
                muzzleRender = null;
            }

            muzzleFlash = muzzleFlashTrans == null ? null : muzzleFlashTrans.gameObject;
            trans = effets.Find("Smoke");
            shotsmoke = trans == null ? null : trans.particleEmitter;
        }
        if (firePoint == null) firePoint = transform;
        if (shotLight != null)
        {
            // The point light is kept only in black mode, with range 6, intensity 6 and a culling
            // mask covering layers 0 to 15; otherwise shotLight becomes null, so every later use
            // skips it.
            if (CurrentRoom.instance.isBlackMode)
            {
                shotLight.type = LightType.Point;
                shotLight.range = 6;
                shotLight.intensity = 6;
                shotLight.cullingMask = 65535;
            }
            else
            {
                shotLight = null;
            }
        }

        // Unless the flash is inherent, a prototype from ACache is instantiated under MuzzleFlash
        // with an identity local transform; any type other than Type_1 takes MuzzleFlash_2.
        if (muzzleFlashType != MuzzleFlashType.Type_Inherent && muzzleFlash != null)
        {
            GameObject prototype = ACache.GetPrototype(muzzleFlashType == MuzzleFlashType.Type_1 ? "MuzzleFlash_1" : "MuzzleFlash_2");

            if (prototype != null)
            {
                GameObject go = GameObject.Instantiate(prototype) as GameObject;
                Transform trans1 = go.transform;
                trans1.parent = muzzleFlashTrans;
                trans1.localPosition = Vector3.zero;
                trans1.localRotation = Quaternion.identity;
                trans1.localScale = Vector3.one;
            }
        }
        Transform fxTrans = cachedTrans.FindChildrenRecursive("FX");
        if (fxTrans != null)
        {
            fxObj = fxTrans.gameObject;
            fxObj.SetActive(false);
        }
    }

    /// <summary>
    /// Start runs as a coroutine: after 0.15 seconds it switches the shot light off.
    /// </summary>
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(0.15f);
        if (shotLight != null) shotLight.enabled = false;
    }

    public void AttachMuzzleFlash(GameObject muzzleFlashPrototype)
    {
        // Instantiates at most one prototype per weapon, because _muzzleFlashObj is set on the
        // first call; nothing happens when the weapon has no MuzzleFlash.
        if (muzzleFlash != null && _muzzleFlashObj == null)
        {
            _muzzleFlashObj = GameObject.Instantiate(muzzleFlashPrototype) as GameObject;
            Transform muzzleFlashTrans = _muzzleFlashObj.transform;
            muzzleFlashTrans.parent = muzzleFlash.transform;
            muzzleFlashTrans.localPosition = Vector3.zero;
            muzzleFlashTrans.localRotation = Quaternion.identity;
            muzzleFlashTrans.localScale = Vector3.one;
        }
    }

    private GameObject _muzzleFlashObj;
    private bool showingEffect;
    /// <summary>
    /// Sets showingEffect so StopEffects knows there is something to hide. Each shot spins the
    /// flash by a random angle about its forward axis and replaces the smoke with one fresh
    /// particle.
    /// </summary>
    protected override void PlayEffects()
    {
        showingEffect = true;
        if (muzzleFlashType != MuzzleFlashType.Type_Inherent && muzzleFlash != null)
        {
            Color muzzleFlashColor = ShopState ? Colors.AmmoCart : Colors.AmmoNormal;
            if (muzzleRender != null)
            {
                foreach (Material mat in muzzleRender.sharedMaterials)
                {
                    // sharedMaterials are changed in place, so every renderer using these
                    // materials takes the same colour.
                    mat.color = muzzleFlashColor;
                }
            }

            muzzleFlashTrans.Rotate(Vector3.forward, UnityEngine.Random.Range(0f, 360f), Space.Self);
            muzzleFlash.SetActive(true);
        }

        if (shotLight != null) shotLight.enabled = true;
        if (shotsmoke != null)
        {
            shotsmoke.ClearParticles();
            shotsmoke.Emit(1);
        }
    }
    protected override void StopEffects()
    {
        // Returns at once unless PlayEffects has run since the last stop.
        if (!showingEffect) return;
        showingEffect = false;
        if (muzzleFlash != null) muzzleFlash.SetActive(false);
        if (shotLight != null) shotLight.enabled = false;
        if (shotsmoke != null) shotsmoke.emit = false;
    }

    protected virtual void PlayAudio(AudioArg arg, bool shared = false, float acc = 1.0f)
    {
        // Shared playback goes through AudioManager on this object when it has an AudioSource;
        // otherwise Level plays the clip at the weapon's position. isRole is true only for another
        // warrior's weapon.
        if (arg == null || arg.clip == null) return;

        bool isRole = warrior != null && !warrior.isUser;
        if (shared && audio)
        {
            AudioManager.PlayAudio(gameObject, arg.clip, arg.loop, arg.volume, true, isRole);
        }
        else if (Level.Instance != null && transform != null)
        {
            Level.Instance.PlayAudio(arg, transform.position, acc, isRole);
        }
    }

    public virtual float DistributionMin { get { return 5; } }
    public virtual float DistributionMax { get { return 5; } }
    public virtual float DistributionPlus { get { return 0; } }
    public virtual float DistributionRecovery { get { return 10; } }
    public virtual float SpeedDown { get { return 0; } }
    public virtual float HitGap { get { return 0; } }

    /// <summary>
    /// Prefers the prototype ResearchData gives for the item's model type. With no item, or a
    /// result of -1, an id whose last digit is above 1 has that digit replaced by 1, so 12345
    /// becomes 12341, while 12340 and 12341 come back unchanged.
    /// </summary>
    public static int Prototype(int id)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(id);
        if (item != null)
        {
            int type = ResearchData.GetPrototype(item.modelType);
            if (type != -1) return type;
        }
        int mode = id % 10;
        if (mode > 1 && mode != 0)
        {
            id = (id / 10) * 10 + 1;
        }
        return id;
    }

    protected bool IsTpsController(RaycastHit hit)
    {
        return warrior.isUser && (hit.collider is CharacterController);
    }

    protected bool IsSelfHit(RaycastHit hit)
    {
        return NGUITools.IsChild(hit.collider.transform, cachedTrans);
    }

    public static bool IsIgnoreLayer(RaycastHit hit)
    {
        int layer = hit.collider.gameObject.layer;
        return layer == 16 || layer == 2 || layer == 9 || 13 == layer;
    }

    /// <summary>
    /// Returns null for hits outside Config's hit layers (unless forceLayer is false), on the
    /// user's own CharacterController, or on this weapon's own colliders. Otherwise the collider's
    /// root must carry an Antiknock that is alive and on a side not similar to the warrior's. The
    /// TargetHit then carries the role id, the hit distance plus extra, the part code from the
    /// collider name, and the hit point relative to the target's transform along with that
    /// transform's position.
    /// </summary>
    protected TargetHit Hit(RaycastHit hit, float extra, bool forceLayer = true)
    {
        if (forceLayer && !Config.IsHitLayer(hit.collider.gameObject.layer)) return null;
        if (IsTpsController(hit)) return null;
        if (IsSelfHit(hit)) return null;

        GameObject go = hit.collider.gameObject;
        GameObject root = NGUITools.GetRoot(go);
        Antiknock component = root.GetComponent<Antiknock>();
        if (component && component.alive && !Util.IsSimilar(warrior.side, component.side))
        {
            float dist = hit.distance + extra;
            int critical = APenetrator.Part(go.name);
            Transform preTrans = component.trans;
            Vector3 preTransPos = preTrans.position;
            Vector3 targetHitPos = hit.point - preTrans.position;
            return new TargetHit(component.roleid, dist, critical, targetHitPos.toBean(), preTransPos.toBean());
        }
        return null;
    }
    protected float _takeTime;
    protected float _fireTime;
    /// <summary>
    /// Read lazily: the TakeIn length is fetched once from WeaponAnimator and capped at 2 seconds,
    /// so a 3.5 second clip gives 2; fireTime does the same for Fire, and both need SetPlayer to
    /// have run.
    /// </summary>
    protected float takeTime
    {
        get
        {
            if (_takeTime < 0)
            {
                _takeTime = WeaponAnimator.GetDuration("TakeIn");
                if (_takeTime > 2) _takeTime = 2;
            }
            return _takeTime;
        }
    }
    protected float fireTime
    {
        get
        {
            if (_fireTime < 0)
            {
                _fireTime = WeaponAnimator.GetDuration("Fire");
                if (_fireTime > 2) _fireTime = 2;
            }
            return _fireTime;
        }
    }
}
