/*
 * Firearm weapon. Attack checks the reload flag, the fire point and the cooldown, then FireTask
 * fires a burst of OneShot calls within one fireInterval. Each shot spawns a visual Bullet,
 * sphere-casts to collect character hits for warrior.Shoot, plays sound, animation and brief
 * effects, and spends ammunition. The effect objects cached in OnPlayerAttached, nextFireTime and
 * the reloading flag are shared across these coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.gclient;

public class Gun : Weapon {

    public Object bulletPrefab;
    public int bulletPerClip;
    public bool finiteBullet;
    public float reloadTime;
    public int clipCount;
    public int curBullets;

    public bool recoil;
    public float recoilDuration;
    public float shakeAmount;
    public float lerpScale;
    public int bulletPerShot;

    public AudioClip fireSound;

    public AudioClip reloadSound;

    public float oneShotEffectDuration;
    public float errorRangeInInch;

    private float nextFireTime;
    private bool reloading = false;



    private Transform firePoint;
    private GameObject muzzleFlash;
    private Light shotLight;
    private ParticleEmitter shotsmoke;

    protected override void OnPlayerAttached(Warrior attachedPlayer)
    {
        // The user's weapon searches recursively under its first child for the effects node, while
        // other players' weapons look only at a direct child; if nothing is found, firePoint stays
        // null and Attack does nothing.
        Transform effetParent;
        if(attachedPlayer.isUser){
            effetParent = Util.FindChildrenRecursive(transform.GetChild(0), "Effets");
        }else{
            effetParent = transform.Find("Effets");
        }
         if (effetParent != null)
        {
            firePoint = effetParent.Find("FirePoint");

            var t = effetParent.Find("Point light");
            shotLight = t != null ? t.light : null;

            t = effetParent.Find("MuzzleFlash");
            muzzleFlash = t != null ? t.gameObject : null;

            t = effetParent.Find("Smoke");
            shotsmoke = t != null ? t.particleEmitter : null;
        }

        // Clears the cooldown so a newly attached gun can fire at once.
        nextFireTime = 0;
    }

    protected override void Reset()
    {
        base.Reset();
        if(muzzleFlash != null)
            muzzleFlash.SetActive(false);
        if(shotLight != null)
            shotLight.enabled = false;
        if(shotsmoke != null)
            shotsmoke.emit = false;
        // An empty magazine is refilled from a spare clip, consuming one.
        if(curBullets == 0 && clipCount > 0)
        {
            curBullets = bulletPerClip;
            clipCount--;
        }

		// Clears the reload flag so Attack is accepted again after Reset.
		reloading = false;

    }

    public override void Attack()
    {
        if (reloading)
            return;

        if (firePoint == null)
            return;

        if (Time.time < nextFireTime)
            return;

        StartCoroutine(FireTask());
    }

    IEnumerator FireTask()
    {
        if(finiteBullet && curBullets == 0)
        {
            yield break;
        }        

        // nextFireTime both bounds the burst below and is what Attack's cooldown check compares
        // against.
        nextFireTime = Time.time + fireInterval;
        int i = 0;
        // The post-increment lets exactly bulletPerShot shots through if time and ammo allow: with
        // 3, i is 0, 1 and 2 when tested. Each OneShot is awaited, so its own wait counts against
        // the interval.
        while (nextFireTime > Time.time && i++ < bulletPerShot && (!finiteBullet || curBullets > 0))
        {
            yield return StartCoroutine(OneShot());
        }

        // Waits out the rest of the interval, so the coroutine ends when the next shot becomes
        // allowed.
        float delay = nextFireTime - Time.time;
        if (delay > 0)
            yield return new WaitForSeconds(delay);
    }

    IEnumerator OneShot()
    {
        Ray aimRay = GetAimRay();

        //Calc bullet generation information.
        Vector3 position = firePoint.position;
        Quaternion orientation = Quaternion.identity;

        List<TargetHit> list = new List<TargetHit>();
        //Generate bullet.
        Bullet bullet = ((GameObject)Instantiate(bulletPrefab, position, orientation)).GetComponent<Bullet>();

        //Calculate collided targets.
        float maxRange = AimAssistor.getMaxRange(101100, 909004);
        // SphereCastAll returns every collider along the ray within range, so one shot can report
        // several characters.
        RaycastHit[] hits = Physics.SphereCastAll(aimRay, DebugPannel.BulletSize, maxRange);
        foreach (RaycastHit hit in hits)
        {
            // Layer 8 is the layer Bullet also treats as a character hit, and each collider on it
            // is expected to carry a Warrior component.
            if(hit.collider.gameObject.layer == 8)
            {
                int roleID = hit.collider.gameObject.GetComponent<Warrior>().roleid;
                float distance = hit.distance;
                int part = AimAssistor.getAimedPart(hit);
                list.Add(new TargetHit(roleID,distance,part,BeanConverter.toBean(Vector3.zero), BeanConverter.toBean(Vector3.zero)));
            }
        }
        warrior.Shoot(position, bullet.transform.forward, list);

        // The bullet is aimed at a point 10 units along the aim ray; Bullet.Start reads
        // transform.forward later, so this rotation sets its flight direction.
        orientation = Quaternion.LookRotation(aimRay.GetPoint(10) - position);
        
        bullet.transform.rotation = orientation;

        
        // Scales the model with the cast radius: a BulletSize of 0.01 gives scale 1.
        bullet.transform.localScale = (Vector3.one * DebugPannel.BulletSize) / 0.01f;

        //Reduce bullet.
        //And avoid loop.
        if (finiteBullet)
        {
            curBullets--;
        }

        //Play fire sound
        audio.clip = fireSound;
        audio.Play();

        if(warrior.alive)
            weaponAnimator.Fire();

        StartCoroutine(ShootEffects());


        // Reloads only when the last round of a finite magazine was spent and a positive clipCount
        // remains; the reloading flag blocks Attack until the wait ends.
        if(finiteBullet && reloadTime>0 && curBullets == 0)
        {
            if (clipCount != 0)
            {
				if (clipCount > 0)
				{
					reloading = true;

					// Only the user's gun plays the reload sound and animation and refills the
					// magazine; other players just wait reloadTime.
					if (warrior.isUser) {
						yield return StartCoroutine (Reload ());
					} else {
						yield return new WaitForSeconds(reloadTime);
					}
					reloading = false;
				}
            }
        }
        else
        {
            // Without a reload, the shot still waits oneShotEffectDuration, which spaces the shots
            // inside a burst.
            yield return new WaitForSeconds(oneShotEffectDuration);
        }

    }

    Ray GetAimRay()
    {
        return new Ray(Vector3.zero, Vector3.forward);
    }

    IEnumerator Reload()
    {

        if (reloadSound != null)
        {
            audio.clip = reloadSound;
            audio.Play();
        }

        weaponAnimator.Reload (reloadTime);

        yield return new WaitForSeconds(reloadTime);

        curBullets = bulletPerClip;
        clipCount--;

    }

    /**
     * Camera shake and recoil
     **/
    IEnumerator ShakeCamera()
    {
        // Screen sway
        Transform parent = Camera.main.transform.parent;

        Quaternion initOrien = parent.localRotation;
        // Random kick with pitch between -shakeAmount and 0 and yaw within plus or minus
        // shakeAmount.
        Quaternion tarOrien = Quaternion.Euler(Random.Range(0f, -shakeAmount),
                                               Random.Range(-shakeAmount, shakeAmount), 0);

        // Eases toward the kick for recoilDuration, then back toward the starting rotation for the
        // same time; a rate-based Lerp need not reach either exactly.
        float nextTime = Time.time + recoilDuration;
        while (Time.time < nextTime)
        {
            parent.localRotation = Quaternion.Lerp(parent.localRotation, tarOrien, lerpScale * Time.deltaTime);
            yield return 0;
        }

        nextTime = Time.time + recoilDuration;
        while (Time.time < nextTime)
        {
            parent.localRotation = Quaternion.Lerp(parent.localRotation, initOrien, lerpScale * Time.deltaTime);
            yield return 0;
        }
    }

    IEnumerator ShootEffects()
    {
        // Muzzle flash
        if (muzzleFlash != null)
        {
            muzzleFlash.transform.Rotate(Vector3.forward, Random.Range(0.0f, 350.0f), Space.Self);
            muzzleFlash.SetActive(true);
        }

        // Light
        if (shotLight != null)
            shotLight.enabled = true;

        // Smoke From Gun Barrel
        if (shotsmoke != null)
            shotsmoke.Emit(3);

        // Camera shake
        if (warrior.isUser) {
            StartCoroutine(ShakeCamera());
        }

        // Effects stay visible for 0.1 seconds regardless of the fire rate.
        yield return new WaitForSeconds(0.1f);

        // Disable effect
        if (muzzleFlash != null)
            muzzleFlash.SetActive(false);

        // Disable light and smoke
        if (shotLight != null)
            shotLight.enabled = false;

        if (shotsmoke != null)
            shotsmoke.emit = false;
    }
}
