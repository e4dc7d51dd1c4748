/*
 * Drives a firearm-type weapon: it loads per-gun settings, turns trigger input into timed bursts
 * of shots, raycasts each shot to gather the targets it hits, and runs reloads, scope zoom and
 * camera or weapon kick. Synch copies a gun's configuration and Initialize then fills ammo
 * defaults and applies buff and talent rates, so Synch must run first. Attack starts FireTask for
 * the local user, or a single OneShot from supplied parameters for others; OneShot reads aim rays,
 * calls CaptureHit and reports the hits through the warrior. Long-running effects are coroutines
 * that each copy an integer token when they start and stop once a newer call or a reset changes
 * that token. Clip and reserve counts are published through DataPool after every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using client;
using client.data;
using com.syvanex.data;
using com.syvanex.gclient;

/// <summary>
/// Many public fields mirror one gun configuration entry and are filled in Synch; the distribution
/// groups give spread per stance (stand, crouch, run, walk, crouch-walk, jump).
/// </summary>
public class AGun : AWeapon
{
    public float shootSpeed;
    public int shootPerFire;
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
    public float minDistributionJump;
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
    public float maxDistributionJump;
    public float distributionRecovery;
    public int grapeshotdistribution;
    public float crosshairJumpL;
    public float crosshairJumpH;
    public float cameraJumpX;
    public float cameraJumpY;
    public float cameraRecovery;
    public float hitRange;
    public int clip;
    public int ammo;
    public int vipAmmo;
    public int sightID;
    public float recoil;
    public float maxRecoil;
    public float recoilRecover;
    public int reloadType;
    public float retract;
    public float retractMax;
    public float retractSpeed;
    public float retractRecover;
    public float retractKeep;
    /// <summary>
    /// Shell ejection delay and local offsets used by JumpAmmoShell.
    /// </summary>
    private float shellDelay;
    private float shellPosY;
    private float shellPosZ;                   
    /// <summary>
    /// Rounds currently in the clip; OneShot lowers it by one per shot, ClipReloaded refills it,
    /// and IsClipEmpty and IsClipFull compare it against zero and clip.
    /// </summary>
    private int surplusBullets;
    /// <summary>
    /// Unscoped shot period, kept so ShutSight can put shootSpeed back after OpenSight slows it by
    /// the sight's fireSpeedDown.
    /// </summary>
    private float gunShootGap;
    /// <summary>
    /// Rays traced per shot, set from bulletPerShoot; values above 1 switch OneShot and
    /// OneShotVariety to the multi-ray path.
    /// </summary>
    private int harmPerFire = 1;
    /// <summary>
    /// Multipliers below 1 shorten take-in and reload times; only the local user's are changed from
    /// 1, in Initialize.
    /// </summary>
    private float takeinRate = 1f;
    private float reloadRate = 1f;
    private float[] reloadTimes;
    private AGunAudio gunAudio;
    /// <summary>
    /// Buffers sized to harmPerFire in Synch and reused on every multi-ray shot, so the arrays
    /// GetAimRays returns are overwritten by the next call.
    /// </summary>
    private Ray[] cachedAimRay;
    private Vector2[] cachedBulletpoints;
    /// <summary>
    /// Set by Synch only when retract, retractMax, retractSpeed and retractRecover describe a
    /// usable kick; ShootEffects and ShootEffectVariety check it before starting RetractTask.
    /// </summary>
    private bool retractValid = false;
    private int fxtype;
    private string suffix;
    private float fireEffectTime = 0.1f;
    /// <summary>
    /// Shots still to fire in the current trigger pull; FireTask counts it down.
    /// </summary>
    private int shootSurplus;
    private PlayerData playerData;
    /// <summary>
    /// Role flags cached by ResetWeapon. isRelated decides whether hits get reported, and isHero
    /// chooses between camera aim and network or robot aim, and sets the depth cap in CaptureHit.
    /// </summary>
    private bool isRelated;
    private bool isHero;
    private float maxrange;
    private int penetration;
    private Transform trans;
    /// <summary>
    /// Measures the rest of the FireTask cycle in wall-clock milliseconds.
    /// </summary>
    private readonly Stopwatch stopwatch = new Stopwatch();
    /// <summary>
    /// Cancellation tokens: each coroutine copies its counter after incrementing it and keeps
    /// running only while the two still match, so a later start or a reset to 0 stops the earlier
    /// one.
    /// </summary>
    private int reloadIndex;
    private Transform cameraTransform;
    private int jumpRecoverIndex;
    private int shootVer;
    private int retractIndex;
    private Transform arsenalTransform;
    private int waggleIndex;
    private int openSightIndex;
    private int shutSightIndex;
    private int offsetIndex;

    public AGun()
    {
        // A default audio set so that PlayAudio calls have an object before Initialize replaces it
        // with AGunAudio.GetGunAudio(id).
        gunAudio = new AGunAudio();
    }

    /// <summary>
    /// Full reserve size. It comes from the owner's PlayerData when that exists, and otherwise is
    /// total ammo minus one clip, for example ammo 120 and clip 30 give 90.
    /// </summary>
    private int ammoTotalReserve
    {
        get
        {
            PlayerData data = DataPool.GetPlayerData(warrior.roleid);
            return data == null ? ammo - clip : data.AmmoReserveFull;
        }
    }

    /// <summary>
    /// Total reload time as the sum of every stage, for example stages 0.5, 0.4 and 0.6 give 1.5
    /// seconds; reloadType 3 repeats its middle stage once per round, so it runs longer than this
    /// sum.
    /// </summary>
    public override float ReloadGap
    {
        get
        {
            float g = 0;
            foreach (float t in reloadTimes)
            {
                g += t;
            }
            return g;
        }
    }

    protected override void ResetWeapon()
    {
        base.ResetWeapon();
        // Only the local user's HUD and camera change: the sight light follows whether the sight
        // is type 1 or 2, the telescope overlay is switched off, and the main camera goes back to
        // a 45 degree field of view.
        if (warrior.isUser)
        {
            EventManager.Dispatch(Events.Sight_Light, Judger.IsSight1or2(sightID));
            EventManager.Dispatch(Events.Sight_Telescope, false);
            if (Camera.main != null)
            {
                Camera.main.fieldOfView = 45f;
            }
        }
        // Role data and flags are looked up again on every reset, because the same gun object can
        // end up with a different owner state.
        playerData = DataPool.GetPlayerData(warrior.roleid);
        isRelated = DataPool.IsRelated(warrior.roleid);
        isHero = DataPool.IsHero(warrior.roleid);
        trans = transform;
        // Clears warm-up state so a weapon that needs preheating has to spin up again after a
        // reset.
        preheating = false;
        hasPreheat = false;
    }

    protected override IEnumerator TakeIn()
    {
        TakeIning = true;
        WeaponAnimator.TakeIn(-1f);
        PlayAudio(gunAudio.TakeAudio);
        // Loads the saved clip count into surplusBullets before the draw delay, so ammo UI updates
        // at once.
        Equipped();
        yield return new WaitForSeconds(takeTime * takeinRate);
        // Once the draw animation ends, an empty clip with reserve left starts a reload on its
        // own.
        if (surplusBullets <= 0 && ammoReserve > 0)
        {
            warrior.FillBullet();
        }
        TakeIning = false;
    }

    protected override IEnumerator FireTask()
    {
        // Firing stays true for a full shootSpeed cycle, and IsIdle, which checks it, blocks
        // Attack until then, which sets the fire rate.
        Firing = true;
        if (surplusBullets <= 0)
        {
            // An empty trigger pull waits for any running reload in half-period steps, then plays
            // the empty click and holds for one full period.
            while (Reloading)
            {
                yield return new WaitForSeconds(shootSpeed * 0.5f);
            }
            ClipEmpty();
            yield return new WaitForSeconds(shootSpeed);
        }
        else
        {
            float now = Time.time;
            float t;
            // Shots are scheduled along an accumulating shootGap, so frame jitter does not drift a
            // burst. For example, with shootPerFire 3, shootInterval 0.1 and shootSpeed 0.5, shots
            // start near 0, 0.1 and 0.2 seconds, and the loop leaves at 0.5 seconds at the latest.
            float finish = now + shootSpeed;
            shootSurplus = shootPerFire;
            float shootGap = now;
            while (shootSurplus > 0 && surplusBullets > 0 && Time.time < finish)
            {
                if (Time.time >= shootGap)
                {
                    shootSurplus--;
                    StartCoroutine(OneShot());
                    shootGap += shootInterval;
                }
                yield return 0;
            }
            // Variety bursts skip per-shot camera shake, so the camera is brought back once the
            // burst is over.
            if (shootPerFire > 1 && shootType == (int)AWeapon.ShootType.Variety)
            {
                RecoverCamera();
            }
            // The rest of the cycle in milliseconds, for example 0.25 seconds left gives 250; the
            // stopwatch counts real time, not Time.time.
            t = (finish - Time.time) * 1000;
            if (t > 0)
            {
                stopwatch.Reset();
                stopwatch.Start();
                while (stopwatch.ElapsedMilliseconds < t)
                {
                    yield return null;
                }
                stopwatch.Stop();
            }
        }
        Firing = false;
    }

    private Ray GetAimRay()
    {
        ShootDamage param;
        // Shots from other players use the position and direction in the received ShootDamage.
        // Robots aim from their view position with a random spread between DistributionMin and
        // DistributionMax.
        if (!isHero)
        {
            param = attackParams as ShootDamage;
            if (param != null)
            {
                return new Ray(BeanConverter.toVector3(param.position), BeanConverter.toDirVector3(param.dir));
            }
            Robot robot = attackParams as Robot;
            if (robot != null)
            {
                float distribution = UnityEngine.Random.Range(DistributionMin, DistributionMax);
                return new Ray(robot.ViewPosition, robot.GetShootDirection(distribution));
            }
        }
        // The hero, or any case not covered above, fires through the screen centre moved by a
        // random crosshair offset; without a camera the ray follows the weapon transform.
        Camera camera = Lod.LodCamera;
        if (camera != null)
        {
            Vector3 point = Consts.ScreenCenter;
            Vector2 distribution = GetDistribution();
            point.x += distribution.x;
            point.y += distribution.y;
            return camera.ScreenPointToRay(point);
        }
        return new Ray(trans.position, trans.forward);
    }

    private IEnumerable<Ray> GetAimRays()
    {
        int index = 0;
        if (!isHero)
        {
            // A received list gives one ray per ShootDamage entry, filled from index 0 of the
            // shared buffer.
            List<ShootDamage> shootDamages = attackParams as List<ShootDamage>;
            if (shootDamages != null)
            {
                for (int i = 0; i < shootDamages.Count; i++)
                {
                    ShootDamage param = shootDamages[i];
                    cachedAimRay[index++] = new Ray(BeanConverter.toVector3(param.position), BeanConverter.toDirVector3(param.dir));
                }
                return cachedAimRay;
            }
            // Pellet offsets in the circle are refreshed here even when a robot spreads its own
            // pellets through ShootDistribution.
            Util.UniformInCircle(cachedBulletpoints, grapeshotdistribution);
            Robot robot = attackParams as Robot;
            if (robot != null)
            {
                Vector3 position = robot.ViewPosition;
                float distribution = UnityEngine.Random.Range(DistributionMin, DistributionMax);
                Vector3 forward = robot.GetShootDirection(distribution);
                for (int i = 0; i < cachedBulletpoints.Length; i++)
                {
                    cachedAimRay[index++] = new Ray(position, robot.ShootDistribution(forward, grapeshotdistribution));
                }
            }
        }
        else
        {
            Camera camera = Lod.LodCamera;
            if (camera != null)
            {
                // Every pellet shares one random crosshair offset and adds its own point from the
                // circle, all in screen coordinates.
                Vector3 pos = Consts.ScreenCenter;
                Vector2 dis = GetDistribution();
                Util.UniformInCircle(cachedBulletpoints, grapeshotdistribution);
                for (int i = 0; i < cachedBulletpoints.Length; i++)
                {
                    Vector2 vect = cachedBulletpoints[i];
                    cachedAimRay[index++] = camera.ScreenPointToRay(new Vector3(pos.x + dis.x + vect.x, pos.y + dis.y + vect.y, 0));
                }
            }
            else
            {
                // With no camera, every pellet gets the same transform ray.
                Ray ray = new Ray(trans.position, trans.forward);
                for (int i = 0; i < cachedBulletpoints.Length; i++)
                {
                    cachedAimRay[index++] = ray;
                }
            }
        }
        return cachedAimRay;
    }

    override public int ammoid
    {
        set
        {
            // Changing the ammo type also recomputes maxrange and penetration, which every
            // CaptureHit call uses.
            _ammoid = value;
            maxrange = AimAssistor.getMaxRange(id, ammoid);
            penetration = AimAssistor.getPenetration(id, ammoid);
        }
    }

    protected override IEnumerator OneShot()
    {
        // Ammo is spent before any hit test, and the new clip and reserve counts are published at
        // once.
        surplusBullets--;
        DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
        // The hero and the robots this client runs report what each bullet hits.
        if (isRelated)
        {
            if (harmPerFire <= 1)
            {
                Ray ray = GetAimRay();
                // The list CaptureHit returns is the shared cachedTargetHits, so it holds valid
                // data only until the next CaptureHit call.
                warrior.Shoot(ray.origin, ray.direction, CaptureHit(ray, maxrange, penetration));
            }
            else
            {
                List<ShootHit> shoots = new List<ShootHit>();
                IEnumerable<Ray> rays = GetAimRays();
                foreach (Ray ray in rays)
                {
                    // Each pellet's hits go into a new list, because the next CaptureHit call
                    // empties the shared one.
                    shoots.Add(new ShootHit(BeanConverter.toBean(ray.origin), BeanConverter.toDirBean(ray.direction), new List<TargetHit>(CaptureHit(ray, maxrange, penetration))));
                }
                warrior.MultiShoot(shoots);
            }
        }
        // Local feedback such as the crosshair pulse, shell ejection, muzzle effects and recovery
        // runs only for the user's own gun.
        if (warrior.isUser)
        {
            ACrosshair.shooted = true;

            if (shellJump == 1)
            {
                Level.Instance.AddAmmoShell(warrior.arsenal.BoneWeapon, false, 0f, 0f);
            }
            // Variety bursts use the single-frame effect without camera shake; other shots start
            // the full ShootEffects coroutine.
            if (shootPerFire > 1 && shootType == (int)AWeapon.ShootType.Variety)
            {
                ShootEffectVariety();
            }
            else
            {
                StartCoroutine(ShootEffects());
            }
            Recover();
        }
        yield break;
    }

    protected IEnumerator JumpAmmoShell(Transform trans)
    {
        // The shell appears 0.02 seconds before the configured delay; a zero or negative delay
        // adds it at once.
        if (shellDelay > 0f)
        {
            yield return new WaitForSeconds(shellDelay - 0.02f);
        }
        Level.Instance.AddAmmoShell(trans, true, shellPosY, shellPosZ);
    }

    /// <summary>
    /// Fires one Variety shot with local effects only: it tests hits but does not spend ammo or
    /// report them.
    /// </summary>
    protected void OneShotVariety()
    {
        if (warrior.isUser)
        {
            if (harmPerFire <= 1)
            {
                Ray ray = GetAimRay();
                CaptureHit(ray, maxrange, penetration);
            }
            else
            {
                IEnumerable<Ray> rays = GetAimRays();
                foreach (Ray ray in rays)
                {
                    CaptureHit(ray, maxrange, penetration);
                }
            }

            ACrosshair.shooted = true;

            if (shellJump == 1)
            {
                Level.Instance.AddAmmoShell(warrior.arsenal.BoneWeapon, false, 0f, 0f);
            }
            ShootEffectVariety();
            Recover();
        }
    }

    /// <summary>
    /// Collects the targets a ray hits out to range, letting the bullet carry through thin
    /// surfaces. Within the depth cap it stops where a surface is too hard for the penetration
    /// value.
    /// </summary>
    private List<TargetHit> CaptureHit(Ray ray, float range, float penetration)
    {
        // The shared result list is passed to Util.ReleaseToPool before it is filled again, so
        // earlier results from this list should not be kept.
        Util.ReleaseToPool(cachedTargetHits);

        // A positive hitRange turns the test into a sphere sweep of that radius, which makes the
        // bullet thicker.
        RaycastHit[] raycastHits = hitRange > 0f ? Physics.SphereCastAll(ray, hitRange, range) : Physics.RaycastAll(ray, range);

        if (raycastHits.Length == 0)
        {
            return cachedTargetHits;
        }
        else if (raycastHits.Length == 1)
        {
            TargetHit hit = Hit(raycastHits[0], 0f, true);
            if (hit != null)
            {
                cachedTargetHits.Add(hit);
            }
            return cachedTargetHits;
        }

        // RaycastAll results have no set order, so they are sorted with RaycastHitComparer before
        // walking the hit path.
        Array.Sort(raycastHits, RaycastHitComparer.instance);
        // Only the nearest 3 hits (6 for the hero) are checked, and the farthest of those becomes
        // the end point of the backward cast.
        int target = !isHero ? Math.Min(3, raycastHits.Length) : Math.Min(6, raycastHits.Length);
        RaycastHit endPoint = raycastHits[target - 1];
        // A second cast runs from the end point back toward the shooter and finds the exit faces
        // of the surfaces passed. It stops 0.35 units short of the origin, and is skipped when the
        // end point is closer than that.
        Ray tip = new Ray(ray.GetPoint(endPoint.distance), -ray.direction);
        RaycastHit[] bulletBehinds = null;
        if (endPoint.distance - 0.35f > 0f)
        {
            bulletBehinds = hitRange > 0f ? Physics.SphereCastAll(tip, hitRange, endPoint.distance - 0.35f) : Physics.RaycastAll(tip, endPoint.distance - 0.35f);
        }

        float distance = 0;
        for (int i = 0, p = 0; i < target; i++)
        {
            // The thickness travelled so far is passed to Hit for each later target.
            TargetHit hit = Hit(raycastHits[i], distance, true);
            if (hit != null)
            {
                // A target already in the list, for example a second collider on the same body, is
                // skipped, and its thickness is not counted.
                if (APenetrator.FindHit(cachedTargetHits, hit) != -1)
                {
                    continue;
                }
                cachedTargetHits.Add(hit);
            }
            if (bulletBehinds != null)
            {
                p = APenetrator.FindHit(bulletBehinds, raycastHits[i]);
                if (p != -1)
                {
                    // Ignored layers, character controllers and the shooter's own colliders let
                    // the bullet through without adding thickness.
                    if (IsIgnoreLayer(raycastHits[i])) continue;
                    if (IsTpsController(raycastHits[i])) continue;
                    if (IsSelfHit(raycastHits[i])) continue;
                    int pp = APenetrator.GetPenetration(raycastHits[i]);
                    // Material penetration 0, or at least the gun's value, stops the bullet after
                    // this hit.
                    if (pp == 0 || pp >= penetration) break;
                    // Thickness is entry to exit. For example, an end point at 10 and an entry at
                    // 4, with the backward hit 5 units from the end point, puts the exit at 5 and
                    // gives a thickness of 1.
                    float d = endPoint.distance - raycastHits[i].distance - bulletBehinds[p].distance;
                    distance += APenetrator.Distance(d, pp, penetration);
                }
            }
        }
        return cachedTargetHits;
    }
    
    private IEnumerator Reload()
    {
        Reloading = true;
        int surplus = GetFillCount();
        // One reload in four also plays a character voice line.
        if (UnityEngine.Random.Range(0f, 1f) < 0.25f)
        {
            AudioEffects.AudioExtra(warrior.Property, "Reload", warrior.gameObject);
        }
        PlayAudio(gunAudio.ClipOutAudio);
        // The token makes this coroutine stop quietly if FillBulletAbort, ReFull or a newer reload
        // changes reloadIndex during a wait.
        int index = ++reloadIndex;
        // Type 1 reloads the whole clip in one animation and adds the full fill count at the end.
        if (reloadType == 1)
        {
            WeaponAnimator.Reload(suffix, reloadTimes[0]);
            PlayAudio(gunAudio.ClipFeedAudio, false, reloadRate);
            PlayAudio(gunAudio.ClipSlapAudio, false, reloadRate);
            PlayAudio(gunAudio.ClipInAudio, false, reloadRate);
            yield return new WaitForSeconds(reloadTimes[0]);
            if (index == reloadIndex)
            {
                warrior.FillBulletStop(surplus);
                if (warrior.isUser)
                {
                    FillBulletAbort(true);
                }
            }
        }
        else if (reloadType == 3)
        {
            if (warrior.isUser)
            {
                WeaponAnimator.PlayAction("Reload1", reloadTimes[0], false);
                yield return new WaitForSeconds(reloadTimes[0]);
                int r = 0;
                if (index == reloadIndex)
                {
                    WeaponAnimator.PlayAction("Reload2", reloadTimes[1], true);
                    PlayAudio(gunAudio.ClipFeedAudio, false, reloadRate);
                    float t = reloadTimes[1];
                    while (index == reloadIndex)
                    {
                        t -= Time.deltaTime;
                        if (t <= 0f)
                        {
                            // The first round loads here; the inner loop then loads the others.
                            // For example, with surplus 3, r reaches 1, then 2 and 3, and the loop
                            // exits.
                            r++;
                            warrior.FillBulletStop(1);
                            while (r < surplus && index == reloadIndex)
                            {
                                t = reloadTimes[1];
                                while (index == reloadIndex)
                                {
                                    t -= Time.deltaTime;
                                    if (t <= 0f)
                                    {
                                        r++;
                                        warrior.FillBulletStop(1);
                                        break;
                                    }
                                    yield return 0;
                                }
                            }
                            break;
                        }
                        yield return 0;
                    }
                }
                if (index == reloadIndex)
                {
                    PlayAudio(gunAudio.ClipSlapAudio, false, reloadRate);
                    PlayAudio(gunAudio.ClipInAudio, false, reloadRate);
                    WeaponAnimator.PlayAction("Reload3", reloadTimes[2], false);
                    yield return new WaitForSeconds(reloadTimes[2]);
                }
                if (index == reloadIndex)
                {
                    // Ends the reload state first, then FillBulletStop(0) reaches FillBulletAbort
                    // again through the count of zero or less.
                    FillBulletAbort(true);
                    warrior.FillBulletStop(0);
                }
            }
            else
            {
                // Other players skip the staged animation and wait out the same total. For
                // example, stages 0.5, 0.4 and 0.6 with 3 rounds give 0.5 + 1.2 + 0.6 = 2.3
                // seconds.
                float t = reloadTimes[0] + surplus * reloadTimes[1] + reloadTimes[2];
                WeaponAnimator.Reload(-1f);
                PlayAudio(gunAudio.ClipFeedAudio);
                while (index == reloadIndex && t > 0f)
                {
                    yield return 0;
                    t -= Time.deltaTime;
                }
                if (index == reloadIndex)
                {
                    warrior.FillBulletStop(surplus);
                }
            }
        }
    }

    /// <summary>
    /// Publishes the current ammo counts; with fill it first loads the stored ammoInClip into the
    /// live clip count.
    /// </summary>
    private void Equipped(bool fill = true)
    {
        if (fill)
        {
            surplusBullets = ammoInClip;
        }
        DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
    }
    
    private void ClipReloaded(int count)
    {
        // Adds count rounds, limited by the reserve and the free room. For example, clip 30, 25
        // loaded, reserve 3 and count 30 give min(30, 3, 5) = 3.
        if (surplusBullets >= clip || ammoReserve <= 0) return;
        int surplus = surplusBullets;
        int reloaded = Mathf.Min(count, ammoReserve, clip - surplus);
        surplusBullets += reloaded;
        ammoReserve -= reloaded;
        DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
    }
    
    /// <summary>
    /// Rounds a full reload would add, or 0 when the clip is full or the reserve is empty. A
    /// negative clip count is first set to 0; for example clip 30, reserve 12 and an empty clip
    /// give 12.
    /// </summary>
    private int GetFillCount()
    {
        if (surplusBullets >= clip || ammoReserve <= 0) return 0;
        if (surplusBullets < 0) surplusBullets = 0;
        int all = Mathf.Min(clip, ammoReserve);
        return Mathf.Min(all, clip - surplusBullets);
    }
    
    private IEnumerator ShakeCamera()
    {
        if (cameraTransform == null)
        {
            cameraTransform = Camera.main.transform;
        }
        // The kick raises pitch by cameraJumpY and turns yaw by cameraJumpX to either side; the
        // pitch part is dropped once the camera is already looking up near -89 degrees.
        Vector3 lookat = ShakeLookAt();
        float ax = Util.NormlizeAnge(cameraTransform.eulerAngles.x);
        if (ax <= -89f)
        {
            lookat.x = 0f; 
        }
        bool outside = false;
        Vector3 target = cameraTransform.localEulerAngles + lookat;
        target = normlizeCamera(target, ref outside);
        // Past the top limit, the camera goes an extra cameraJumpY higher for one frame, and
        // JumpRecover then brings it back to the clamped angle.
        cameraTransform.localEulerAngles = target + (!outside ? Vector3.zero : cameraJumpY * Vector3.left);
        yield return 0;
        // Variety bursts recover once at the end of FireTask, so single shots are the only ones
        // that start recovery after each kick.
        if (shootType != (int)ShootType.Variety)
        {
            StartCoroutine(recoverCamera());
        }
        if (outside)
        {
            StartCoroutine(JumpRecover(target));
        }
    }
    
    private IEnumerator JumpRecover(Vector3 angles)
    {
        if (cameraTransform == null)
        {
            cameraTransform = Camera.main.transform;
        }
        int index = ++jumpRecoverIndex;
        // Recovery time is the current tilt divided by cameraRecovery, capped at 80% of the shot
        // period. For example, 4 degrees at 20 gives 0.2 seconds, or 0.08 seconds when shootSpeed
        // is 0.1.
        float len = Quaternion.Angle(Quaternion.identity, cameraTransform.localRotation) / cameraRecovery;
        if (len <= 0.01f)
        {
            cameraTransform.localEulerAngles = Vector3.zero;
            yield break;
        }
        if (len > shootSpeed * 0.8f)
        {
            len = shootSpeed * 0.8f;
        }
        float start = Time.time;
        Vector3 oldAngle = Util.Normlize(cameraTransform.localEulerAngles);
        while (index == jumpRecoverIndex)
        {
            if (cameraTransform.localEulerAngles.Equals(angles))
            {
                break;
            }
            float l = (Time.time - start) / len;
            if (l >= 1f)
            {
                // Clearing the token when done means a later recoverCamera, which also sets it to
                // 0, does not need to cancel anything.
                jumpRecoverIndex = 0;
                cameraTransform.localEulerAngles = angles;
                break;
            }
            cameraTransform.localEulerAngles = Vector3.Lerp(oldAngle, angles, l);
            yield return 0;
        }
    }

    private IEnumerator recoverCamera()
    {
        // Setting jumpRecoverIndex to 0 stops any JumpRecover still running, so the two never lerp
        // the camera at the same time.
        jumpRecoverIndex = 0;
        if (cameraTransform == null)
        {
            cameraTransform = Camera.main.transform;
        }
        int index = ++shootVer;
        // The camera returns to zero rotation along a straight lerp. For example, 3 degrees at a
        // cameraRecovery of 15 takes 0.2 seconds; a new shot changes shootVer and ends it early.
        float len = Quaternion.Angle(Quaternion.identity, cameraTransform.localRotation) / cameraRecovery;
        if (len <= 0.01f)
        {
            cameraTransform.localEulerAngles = Vector3.zero;
            yield break;
        }
        float start = Time.time;
        Vector3 angles = Util.Normlize(cameraTransform.localEulerAngles);
        while (index == shootVer && !cameraTransform.localEulerAngles.Equals(Vector3.zero))
        {
            float l = (Time.time - start) / len;
            if (l >= 1f)
            {
                cameraTransform.localEulerAngles = Vector3.zero;
                yield break;
            }
            cameraTransform.localEulerAngles = Vector3.Lerp(angles, Vector3.zero, l);
            yield return 0;
        }
    }
    
    private IEnumerator RetractTask()
    {
        if (arsenalTransform == null)
        {
            arsenalTransform = transform.parent;
        }
        // Moves the weapon holder back along z at retractSpeed, holds it for retractKeep seconds,
        // then brings it forward at retractRecover until z reaches 0.
        int index = ++retractIndex;
        Vector3 angles = arsenalTransform.localPosition;
        float target = retract;
        float distz = angles.z - retract;
        if (distz < -retractMax)
        {
            target = angles.z - retractMax;
        }
        // Time to move back. For example, from z 0 with retract 0.03 and retractSpeed 0.3 the move
        // lasts 0.1 seconds.
        float ldr = target / retractSpeed;
        while (index == retractIndex && ldr > 0)
        {
            ldr -= Time.deltaTime;
            angles = arsenalTransform.localPosition;
            arsenalTransform.localPosition = new Vector3(angles.x, angles.y, angles.z - retractSpeed * Time.deltaTime);
            yield return 0;
        }
        angles = arsenalTransform.localPosition;
        yield return new WaitForSeconds(retractKeep);
        while (index == retractIndex && angles.z < 0)
        {
            angles = arsenalTransform.localPosition;
            float dr = angles.z + retractRecover * Time.deltaTime;
            if (dr >= 0)
            {
                break;
            }
            arsenalTransform.localPosition = new Vector3(angles.x, angles.y, dr);
            yield return 0;
        }
        if (index == retractIndex)
        {
            arsenalTransform.localPosition = Vector3.zero;
        }
    }

    private IEnumerator WaggleTask()
    {
        if (arsenalTransform == null)
        {
            arsenalTransform = transform.parent;
        }
        // Gives the holder a small random rotation, clamped to at most 1 degree of yaw, then eases
        // it to zero with a lerp factor of twice the frame time.
        int index = ++waggleIndex;
        Vector3 angles = arsenalTransform.localEulerAngles;
        angles.y += UnityEngine.Random.Range(-0.2f, 0.2f);
        angles.y = Mathf.Clamp(angles.y, -1f, 1f);
        angles.x += UnityEngine.Random.Range(-0.1f, -0.1f);
        angles.x = Mathf.Clamp(angles.x, -0.5f, -0.5f);
        arsenalTransform.localEulerAngles = angles;
        while (index == waggleIndex && angles.magnitude > 0.01f)
        {
            yield return 0;
            angles = Vector3.Lerp(angles, Vector3.zero, Time.deltaTime * 2f);
            arsenalTransform.localEulerAngles = angles;
        }
        if (index == waggleIndex)
        {
            arsenalTransform.localEulerAngles = Vector3.zero;
        }
    }

    public override void Recover()
    {
        // Besides the base recovery, this may end a preheat (see Flameout) and starts camera
        // recovery.
        base.Recover();
        StartCoroutine(Flameout());
        RecoverCamera();
    }
    
    private void RecoverCamera()
    {
        StartCoroutine(recoverCamera());
    }
    
    /// <summary>
    /// Wraps both angles to signed degrees and keeps the kick inside the crosshair box: pitch
    /// within plus or minus crosshairJumpH, yaw within half of crosshairJumpL. Only the upper limit
    /// sets outside.
    /// </summary>
    private Vector3 normlizeCamera(Vector3 angles, ref bool outside)
    {
        angles.x = Util.NormlizeAnge(angles.x);
        angles.y = Util.NormlizeAnge(angles.y);
        if (angles.x < -crosshairJumpH)
        {
            angles.x = -crosshairJumpH;
            outside = true;
        }
        angles.x = Mathf.Clamp(angles.x, -crosshairJumpH, crosshairJumpH);
        angles.y = Mathf.Clamp(angles.y, -crosshairJumpL*0.5f , crosshairJumpL * 0.5f);
        // Yaw may not exceed the box's width-to-height ratio and then takes the sign of pitch. For
        // example, H 4, L 2, pitch -2 and yaw 0.8 give 6.4 > 4, so yaw becomes -0.5.
        if (Mathf.Abs(angles.y) * 2 * crosshairJumpH > Mathf.Abs(angles.x) * crosshairJumpL)
        {
            angles.y = angles.x * crosshairJumpL / crosshairJumpH * 0.5f;
        }
        return angles;
    }

    private IEnumerator ShootEffects()
    {
        if (warrior.isUser)
        {
            // Raising shootVer stops any camera recovery already running before the new shake
            // starts.
            shootVer++;
            StartCoroutine(ShakeCamera());
            StartCoroutine(WaggleTask());
            if (!Praparing && retractValid)
            {
                StartCoroutine(RetractTask());
            }
        }
        // The muzzle flash is skipped if it is still showing from an earlier shot, so overlapping
        // shots do not turn it off early.
        if (muzzleFlash == null || !muzzleFlash.activeSelf)
        {
            PlayEffects();
            yield return new WaitForSeconds(fireEffectTime);
            StopEffects();
        }
    }

    /// <summary>
    /// Variety shots start and stop the effects in the same frame, and shake only the weapon, not
    /// the camera.
    /// </summary>
    private void ShootEffectVariety()
    {
        PlayEffects();
        shootVer++;
        StartCoroutine(WaggleTask());
        if (!Praparing && retractValid)
        {
            StartCoroutine(RetractTask());
        }
        StopEffects();
    }

    protected override void Synch(int id)
    {
        base.Synch(id);
        Gun gun = GameData.instance.GetGun(id);
        this.actType = gun.actType;
        this.shootType = gun.shootType;
        this.shootSpeed = gun.shootSpeed;
        // The unscoped period is saved so that scoping can be undone.
        this.gunShootGap = shootSpeed;
        this.shootPerFire = gun.firePerShoot;
        // Burst and pellet counts are raised to at least 1, so every trigger pull fires something
        // and the ray buffers are never empty.
        if (shootPerFire < 1)
        {
            shootPerFire = 1;
        }
        this.shootInterval = gun.shootInterval;
        this.bulletPerShoot = gun.bulletPerShoot;
        if (bulletPerShoot < 1)
        {
            bulletPerShoot = 1;
        }
        this.shellJump = gun.shellJump;
        harmPerFire = bulletPerShoot;
        cachedAimRay = new Ray[harmPerFire];
        cachedBulletpoints = new Vector2[harmPerFire];
        this.speedDown = gun.speedDown;
        this.drawSpeed = gun.drawSpeed;
        this.minDistributionStand = gun.minDistributionStand;
        this.minDistributionCrouch = gun.minDistributionCrouch;
        this.minDistributionRun = gun.minDistributionRun;
        this.minDistributionWalk = gun.minDistributionWalk;
        this.minDistributionCrouchWalk = gun.minDistributionCrouchWalk;
        this.minDistributionJump = gun.minDistributionCrouchJump;
        this.distributionPlusPerBulletStand = gun.distributionPlusPerBulletStand;
        this.distributionPlusPerBulletCrouch = gun.distributionPlusPerBulletCrouch;
        this.distributionPlusPerBulletRun = gun.distributionPlusPerBulletRun;
        this.distributionPlusPerBulletWalk = gun.distributionPlusPerBulletWalk;
        this.distributionPlusPerBulletCrouchWalk = gun.distributionPlusPerBulletCrouchWalk;
        this.distributionPlusPerBulletJump = gun.distributionPlusPerBulletJump;
        this.maxDistributionStand = gun.maxDistributionStand;
        this.maxDistributionCrouch = gun.maxDistributionCrouch;
        this.maxDistributionRun = gun.maxDistributionRun;
        this.maxDistributionWalk = gun.maxDistributionWalk;
        this.maxDistributionCrouchWalk = gun.maxDistributionCrouchWalk;
        this.maxDistributionJump = gun.maxDistributionCrouchJump;
        this.distributionRecovery = gun.distributionRecovery;
        this.grapeshotdistribution = gun.grapeshotdistribution;
        this.crosshairJumpL = gun.crosshairJumpL;
        this.crosshairJumpH = gun.crosshairJumpH;
        this.cameraJumpX = gun.cameraJumpX;
        this.cameraJumpY = gun.cameraJumpY;
        this.cameraRecovery = gun.cameraRecovery;
        this.hitRange = gun.hitRange;
        this.clip = gun.clip;
        this.ammo = gun.ammo;
        this.vipAmmo = gun.vipAmmo;
        this.sightID = gun.sightID;
        this.recoil = gun.recoil;
        this.maxRecoil = gun.maxRecoil;
        this.recoilRecover = gun.recoilRecover;
        // A recoilRecover of zero or less becomes 1.
        if (recoilRecover <= 0f) recoilRecover = 1f;
        this.retract = gun.retract;
        this.retractMax = gun.retractMax;
        this.retractSpeed = gun.retractSpeed;
        this.retractRecover = gun.retractRecover;
        this.retractKeep = gun.retractKeep;
        this.retractValid = this.retract > 0 && this.retractMax >= this.retract && this.retractSpeed > 0 && this.retractRecover > 0;
        int index = 0;
        reloadTimes = new float[gun.reloadSpeed.Count];
        foreach (float temp in gun.reloadSpeed)
        {
            reloadTimes[index++] = temp;
        }
        this.reloadType = gun.reloadType;
        fireEffectTime = 0.1f;
        // In bursts the muzzle flash may not last longer than the gap between shots. For example,
        // a shootInterval of 0.05 cuts it from 0.1 to 0.05 seconds.
        if (shootPerFire > 1)
        {
            if (fireEffectTime > shootInterval)
            {
                fireEffectTime = shootInterval;
            }
        }
        shellDelay = gun.shellDelay;
        shellPosY = gun.shellPosY;
        shellPosZ = gun.shellPosZ;
        fxtype = gun.fx;
        // Animation suffix: a positive value n gives "0" followed by n, for example 2 gives "02";
        // zero or less uses the plain reload animation.
        suffix = gun.suffix > 0 ? (new StringBuilder("0").Append(gun.suffix).ToString()) : string.Empty;
    }

    protected override void Initialize()
    {
        base.Initialize();
        // Negative values mean unset: ammo type, clip and reserve get defaults here. Setting
        // ammoid also runs its setter, which fills range and penetration.
        if (ammoid < 0)
        {
            ammoid = 900000;
        }
        if (ammoInClip < 0)
        {
            ammoInClip = clip;
        }
        if (ammoReserve < 0)
        {
            ammoReserve = ammoTotalReserve;
        }
        // Guns with a sight get an ASight component loaded with that sight's data; Prepare and the
        // zoom coroutines use it later.
        if (sightID != -1)
        {
            ASight sight = gameObject.AddComponent<ASight>();
            sight.SynchData(sightID);
        }
        gunAudio = AGunAudio.GetGunAudio(id);
        AttachFX(fxtype);
        if (warrior.isUser)
        {
            SubjoinGunBuff buff = BuffCounter.GainSubjoinGunBuff(warrior.roleid, warrior.RoleInfo.id);
            // Buff percentages shorten the timings. For example, a takeinAcc of 20 gives 0.8; a
            // reload buff of 30 plus a talent of 20 gives 0.5, and the result is never below 0.1.
            takeinRate = 1f - buff.takeinAcc * 0.01f;
            reloadRate = 1f - buff.reloadAcc * 0.01f - TalentManager.ReloadAcc * 0.01f;
            if (reloadRate < 0.1f)
            {
                reloadRate = 0.1f;
            }
            // Reload stages are scaled in place, so ReloadGap and Reload both use the scaled
            // times.
            for (int i = 0; i < reloadTimes.Length; i++)
            {
                reloadTimes[i] *= reloadRate;
            }
            int accuratyAcc = TalentManager.AccuratyAcc;
            if (accuratyAcc != 0)
            {
                // The accuracy talent weakens the camera kick. For example, 25 multiplies both
                // jumps by 0.75.
                cameraJumpX *= 1f - accuratyAcc * 0.01f;
                cameraJumpY *= 1f - accuratyAcc * 0.01f;
            }
            cameraTransform = Camera.main.transform;
            arsenalTransform = transform.parent;
        }
        else
        {
            // Other players use the plain reload animation with no suffix.
            suffix = string.Empty;
        }
    }

    public override void ReFull(bool all = true)
    {
        // Clears the reload token so that a running Reload stops at its next check, then restores
        // the reserve (and the clip too when all is set).
        reloadIndex = 0;
        Reloading = false;
        WeaponAnimator.Idle();
        if (all)
        {
            ammoInClip = clip;
        }
        ammoReserve = ammoTotalReserve;
        Equipped(all);
        if (surplusBullets < 1)
        {
            warrior.FillBullet();
        }
    }

    public override void ClipEmpty()
    {
        if (warrior.isUser)
        {
            warrior.Action((int)EAction.Empty);
        }
        PlayAudio(gunAudio.EmptyAudio);
    }
    
    public override void FillBulletBegin()
    {
        if (PrepareEnabled)
        {
            Prepare(false, true);
        }
        StartCoroutine(Reload());
    }

    public override void FillBulletStop(int count)
    {
        // A count of zero or less ends the reload. Otherwise rounds are added, and other players'
        // reloads end as soon as the reserve runs out or the clip is full.
        if (count <= 0)
        {
            FillBulletAbort(warrior.isUser);
            return;
        }
        ClipReloaded(count);
        if (!warrior.isUser && (ammoReserve <= 0 || IsClipFull))
        {
            FillBulletAbort();
        }
    }
    
    protected void FillBulletAbort(bool force = false)
    {
        Reloading = false;
        reloadIndex = 0;
        if (!warrior.isUser && warrior.alive)
        {
            WeaponAnimator.Idle();
        }
    }
    
    public override bool IsIdle()
    {
        // A user's type 3 reload still counts as idle, so firing can interrupt a round-by-round
        // reload.
        return !Firing && !TakeIning && (!Reloading || (reloadType == 3 && warrior.isUser));
    }

    /// <summary>
    /// Type 3 sights count as a real scope: only those add zoom, remove movement-free spread and
    /// change the preparation state.
    /// </summary>
    public override bool HasPrepare { get { return Judger.IsSight3(sightID); } }
    public override bool Prepared { get { return prepared && Judger.IsSight3(sightID); } }
    public override int PrepareType { get { return PrepareEnabled ? Judger.SightType(sightID) : -1; } }
    public override float Zoom { get { return Prepared ? GameData.instance.GetSight(sightID).zoom : 1f; } }
    
    public override void Prepare(bool enable, bool acc = false)
    {
        // Does nothing when the state is unchanged. Otherwise it raises the opposite token, so a
        // pending open or shut gives way to the new request.
        if (sightID != -1 && PrepareEnabled != enable)
        {
            PrepareEnabled = enable;
            ASight sight = GetComponent<ASight>();
            if (sight)
            {
                if (enable)
                {
                    shutSightIndex++;
                    StartCoroutine(OpenSight(sight));
                }
                else
                {
                    openSightIndex++;
                    StartCoroutine(ShutSight(new SightOper(sight, acc)));
                }
                if (Judger.IsSight3(sightID))
                {
                    EventManager.Dispatch(Events.Sight_Telescope, enable);
                }
                else
                {
                    // Other sights slide the weapon toward the camera by the configured offset,
                    // over the sight's zoom time, or 0.2 seconds when acc is set.
                    WeaponSightOffset sightOffset = GameData.instance.GetOffset(AWeapon.Prototype(id));
                    if (sightOffset != null)
                    {
                        StartCoroutine(Offseting(!enable ? 1 : -1, !acc ? sight.zoomTime : 0.2f, sightOffset.offsetZ));
                    }
                }
            }
        }
    }

    public override void Attack(object data = null)
    {
        if (warrior.isUser)
        {
            if (IsIdle())
            {
                // Guns with actType 8 must first finish a preheat; further calls during the
                // warm-up do nothing, and firing starts on a later call.
                if (NeedPreheat && !hasPreheat)
                {
                    if (!preheating)
                    {
                        preheating = true;
                        StartCoroutine(Preheat());
                    }
                }
                else
                {
                    StartCoroutine(FireTask());
                    // Sniper shots close the scope right after the shot starts.
                    if (shootType == (int)ShootType.Sniper)
                    {
                        Prepare(false);
                    }
                }
            }
        }
        else
        {
            // For other players the data holds the aim source (ShootDamage, a list of them, or a
            // Robot) that GetAimRay and GetAimRays read; each call fires one shot.
            attackParams = data;
            if (!IsClipEmpty)
            {
                shootSurplus = shootPerFire - 1;
                StartCoroutine(OneShot());
            }
        }
    }

    protected bool NeedPreheat
    {
        get { return actType == 8; }
    }

    protected bool hasPreheat;
    protected bool preheating;
    protected float _preheatTime = -1;

    protected float preheatTime
    {
        get
        {
            if (_preheatTime < 0)
            {
                // Read once from the Fire_B clip length less 0.03 seconds, capped at 2 seconds;
                // for example 2.5 gives 2.
                _preheatTime = WeaponAnimator.GetDuration("Fire_B") - .03f;
                if (_preheatTime > 2f)
                {
                    _preheatTime = 2f;
                }
            }
            return _preheatTime;
        }
    }

    private IEnumerator Preheat()
    {
        float time = 0f;
        WeaponAnimator.PlayAction("Fire_B", -1f, false);
        while (true)
        {
            yield return 0;
            // A disabled component ends the warm-up without setting hasPreheat, so the next attack
            // has to preheat again.
            if (!enabled)
            {
                break;
            }
            time += Time.deltaTime;
            if (time >= preheatTime)
            {
                hasPreheat = true;
                break;
            }
        }
        preheating = false;
    }

    private IEnumerator Flameout()
    {
        // Runs only during a reload: it waits for any warm-up to finish, then plays Fire_E and
        // clears hasPreheat, so the next attack has to warm up again.
        if (Reloading)
        {
            while (preheating)
            {
                yield return 0;
            }
            if (hasPreheat)
            {
                hasPreheat = false;
                WeaponAnimator.PlayAction("Fire_E", -1f, false);
            }
        }
    }

    public override bool IsClipFull
    {
        get { return surplusBullets >= clip; }
    }

    public override bool IsClipEmpty
    {
        get { return surplusBullets <= 0; }
    }

    private IEnumerator OpenSight(ASight sight)
    {
        operating = true;
        int index = ++openSightIndex;
        sight.Sight = true;
        // The shot period and prepared state change only after the full zoom time, and only if no
        // other call has changed the token by then.
        yield return new WaitForSeconds(sight.zoomTime);
        if (index == openSightIndex)
        {
            if (Judger.IsSight3(sightID))
            {
                cachedTrans.GetChild(0).gameObject.SetActive(false);
            }
            shootSpeed = gunShootGap + sight.fireSpeedDown;
            prepared = true;
        }
        operating = false;
    }

    private IEnumerator ShutSight(SightOper oper)
    {
        operating = false;
        int index = ++shutSightIndex;
        bool hasSight = prepared;
        prepared = false;
        // A scope that was fully up, and is not being force-closed, stays up for zoomDuration
        // first; the shot period comes back only after the zoom-out time.
        if (hasSight && !oper.force)
        {
            yield return new WaitForSeconds(oper.sight.zoomDuration);
        }
        if (index == shutSightIndex)
        {
            oper.sight.Sight = false;
            if (Judger.IsSight3(sightID))
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(oper.sight.zoomTime);
        }
        if (index == shutSightIndex)
        {
            shootSpeed = gunShootGap;
        }
        operating = false;
    }

    private IEnumerator Offseting(int dir, float time, float min)
    {
        int index = ++offsetIndex;
        // Opening (dir -1) moves z toward min, and closing moves it back to 0. The speed covers
        // the full offset in time, and the duration is cut to the distance left.
        float target = dir == -1 ? min : 0f;
        Transform cachedTransform = transform;
        Vector3 pos = cachedTransform.localPosition;
        float speed = 0f;
        if (time > 0)
        {
            speed = Mathf.Abs(min) / time;
            // For example, min -0.1, time 0.2 and z at -0.05 when closing give speed 0.5 and time
            // 0.1 seconds.
            time = Mathf.Abs(((pos.z - target) * time) / min);
        }
        while (index == offsetIndex && time > 0)
        {
            yield return 0;
            time -= Time.deltaTime;
            pos = cachedTransform.localPosition;
            pos.z += speed * Time.deltaTime * dir;
            pos.z = Mathf.Clamp(pos.z, min, 0);
            cachedTransform.localPosition = pos;
        }
        if (index == offsetIndex)
        {
            // Unless a newer call took over, z ends exactly on the target, since frame steps can
            // stop a little short.
            pos.z = target;
            cachedTransform.localPosition = pos;
        }
    }
    
    public override float DistributionMin
    {
        get
        {
            // While scoped, standing and crouching still have zero spread, and movement doubles
            // the stance minimum.
            if (Prepared)
            {
                if (warrior.jumping)
                {
                    return minDistributionJump * 2f;
                }
                if (warrior.action == EAction.Run)
                {
                    return minDistributionRun * 2f;
                }
                if (warrior.action == EAction.Walk)
                {
                    return (warrior.crouching ? minDistributionCrouchWalk : minDistributionWalk) * 2f;
                }
                return 0f;
            }
            // Unscoped, the checks run in order of priority: jumping, then crouching (walking or
            // still), running, walking, and finally standing.
            if (warrior.jumping)
            {
                return minDistributionJump;
            }
            if (warrior.crouching)
            {
                return warrior.action == EAction.Walk ? minDistributionCrouchWalk : minDistributionCrouch;
            }
            if (warrior.action == EAction.Run)
            {
                return minDistributionRun;
            }
            if (warrior.action == EAction.Walk)
            {
                return minDistributionWalk;
            }
            return minDistributionStand;
        }
    }

    public override float DistributionMax
    {
        get
        {
            // While scoped, the maximum uses the same minimum-based values, so the spread range
            // shrinks to one value.
            if (Prepared)
            {
                if (warrior.jumping)
                {
                    return minDistributionJump * 2f;
                }
                if (warrior.action == EAction.Run)
                {
                    return minDistributionRun * 2f;
                }
                if (warrior.action == EAction.Walk)
                {
                    return (warrior.crouching ? minDistributionCrouchWalk : minDistributionWalk) * 2f;
                }
                return 0f;
            }
            if (warrior.jumping)
            {
                return maxDistributionJump;
            }
            if (warrior.crouching)
            {
                return warrior.action == EAction.Walk ? maxDistributionCrouchWalk : maxDistributionCrouch;
            }
            if (warrior.action == EAction.Run)
            {
                return maxDistributionRun;
            }
            if (warrior.action == EAction.Walk)
            {
                return maxDistributionWalk;
            }
            return maxDistributionStand;
        }
    }

    public override float DistributionPlus
    {
        get
        {
            // A scope adds no spread per bullet.
            if (Prepared)
            {
                return 0;
            }
            if (warrior.jumping)
            {
                return distributionPlusPerBulletJump;
            }
            if (warrior.crouching)
            {
                return warrior.action == EAction.Walk ? distributionPlusPerBulletCrouchWalk : distributionPlusPerBulletCrouch;
            }
            if (warrior.action == EAction.Run)
            {
                return distributionPlusPerBulletRun;
            }
            if (warrior.action == EAction.Walk)
            {
                return distributionPlusPerBulletWalk;
            }
            return distributionPlusPerBulletStand;
        }
    }

    public override float DistributionRecovery
    {
        get { return distributionRecovery; }
    }

    public override float SpeedDown
    {
        get { return speedDown; }
    }

    public override float ShootFreq
    {
        get { return shootSpeed; }
    }

    private Vector2 GetDistribution()
    {
        // Random point in a circle in screen units whose radius is the crosshair's sight value
        // minus 2; for example 12 gives a radius of 10.
        return UnityEngine.Random.insideUnitCircle * (ACrosshair.sight - 2f);
    }

    private Vector3 ShakeLookAt()
    {
        // Negative x tilts the camera up; yaw takes the sign returned by Util.Alternative.
        return new Vector3(-cameraJumpY, cameraJumpX * Util.Alternative(-1, 1));
    }
    
    private void GenerateAmmo(Ray ray, float range)
    {
        // Dark mode shows no tracers. For the user, the tracer starts 0.15 units along the ray, so
        // it does not begin inside the camera.
        if (DataPool.IsDarkMode) return;
        Vector3 startPoint = ray.origin;
        if (warrior.isUser)
        {
            startPoint = ray.GetPoint(0.15f);
        }
        AAmmo.Trigger(range, startPoint, ray.direction, firePoint.position, warrior.isUser, ShopState);
    }

    public static void Warmup()
    {
        // 将里面包含的方法装载到内存
        typeof(AGun).GetMethod("Attack").MethodHandle.GetFunctionPointer();
    }
}
