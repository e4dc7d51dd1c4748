/*
 * A melee-style weapon that takes its settings from the BioProperty record for its id. When it
 * fires, it plays an animation and a sound. For a related role it then picks at most one target
 * inside a fan around the aim ray and reports it through warrior.Shoot. FireTask keeps Firing true
 * for speed plus fireDuration seconds while OneShot runs as a separate coroutine. Prepare zooms
 * the camera through FovTask, where the fovIndex counter makes an older zoom coroutine stop once a
 * newer one starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.gclient;

public class ABiochemHand : AWeapon
{
	public float speed;
	public float range;
	public float fanAngle = 90;
    public float fireDuration;

    private AudioArg takeAudio;
    private AudioArg fireAudio;
    private AudioArg bodyAudio;
    private AudioArg wallAudio;

    protected int fovIndex;

	public override float ShootFreq
	{
		// Adds a fixed 0.1 to speed; for example, speed 0.8 gives 0.9.
		get { return speed + 0.1f; }
	}

	public override float HitGap
	{
		// Uses the same 0.65 share of fireTime that OneShot waits before it plays the body sound.
		get { return fireTime * 0.65f; }
	}

	public override int PrepareType
	{
		get { return 4; }
	}

	#region 初始化

	protected override void Synch(int id)
	{
		base.Synch(id);
		BioProperty data = GameData.instance.GetBioProperty(id);
		actType = 9;
		shootType = 1;
        speed = data.atkRate;
		range = data.range;
		fanAngle = data.fanAngle;
		fireDuration = data.atkSpeed;

        takeAudio = AudioTools.FromAudio(data.takeAudio);
        bodyAudio = AudioTools.FromAudio(data.bodyAudio);
        wallAudio = AudioTools.FromAudio(data.wallAudio);
		fireAudio = AudioTools.FromAudio(data.fireAudio);
	}

	#endregion

	#region 协程

	protected override IEnumerator FireTask()
    {
		Firing = true;
        var t = Time.time;
        StartCoroutine(OneShot());
        // Measured from t, which was taken before OneShot started. With speed 0.5 and fireDuration
        // 0.3, Firing stays true for 0.8 s. If that time has already passed, there is no wait.
        var remain = t + speed + fireDuration - Time.time;
        if (remain > 0)
        	yield return new WaitForSeconds(remain);
		Firing = false;
	}

	protected override IEnumerator OneShot()
	{
		if (warrior.alive)
			WeaponAnimator.Fire(warrior.isUser ? UnityEngine.Random.Range(1, 3) : 1, fireDuration);
        PlayAudio(fireAudio, true);

		// Only related roles run hit detection and report shots. Other roles just animate and play
		// the fire sound.
		if (client.DataPool.IsRelated(warrior.roleid))
        {
			var ray = GetAimRay();
        	var hitList = CaptureHit(ray, range, true);
			warrior.Shoot(ray.origin, ray.direction, hitList);
            if (hitList.Count > 0)
            {
				// Delays the body-hit sound until about 65% of fireTime has passed, so it plays
				// after the swing starts.
				yield return new WaitForSeconds(fireTime * 0.65f);
                PlayAudio(bodyAudio);
            }
        }
		yield return 0;
    }

	protected override IEnumerator TakeIn()
	{
		TakeIning = true;
		WeaponAnimator.TakeIn();
		PlayAudio(takeAudio, true);
        yield return new WaitForSeconds(takeTime);
		TakeIning = false;
	}

	#endregion

	protected List<TargetHit> CaptureHit(Ray ray, float maxRange, bool hitAudio = false)
	{
		// cachedTargetHits is reused: it is passed to Util.ReleaseToPool before each capture and
		// then refilled. The wall sound plays only when no fan target was found but the ray still
		// hits something within maxRange.
		Util.ReleaseToPool(cachedTargetHits);
		var target = ClientManager.IsAlarmEnemy(warrior,
			ray.direction, maxRange, fanAngle);
		if (target != null)
		{
			cachedTargetHits.Add(target);
		}
		else if (Physics.Raycast(ray, maxRange))
		{
			PlayAudio(wallAudio);
		}
		return cachedTargetHits;
	}

	#region 射线瞄准

	public override void Prepare(bool enable, bool acc = false)
	{
		// Acts only on a change of state, so repeated calls with the same flag do not restart the
		// zoom.
		if (PrepareEnabled != enable)
		{
			PrepareEnabled = enable;
			StartCoroutine(FovTask(enable));
		}
	}

	protected IEnumerator FovTask(bool sight)
	{
		var index = ++fovIndex;
		// The target FOV is 50 when aiming and 45 otherwise. The duration is 0.1 s per degree of
		// difference, so going from 60 to 50 takes 1 s.
		var value = 45f + (sight ? 5f : 0);
		var duration = Mathf.Abs((Camera.main.fieldOfView - value) * 0.5f / 5f);
		var remain = duration;
		while (index == fovIndex && remain > 0)
		{
			// Lerps from the current FOV each frame, so the change slows as it gets close to the
			// target.
			var temp = Mathf.Lerp(Camera.main.fieldOfView, value, 1 - remain / duration);
			Camera.main.fieldOfView = temp;
			if (Warrior.FriendMarkCamera != null) Warrior.FriendMarkCamera.fieldOfView = temp;
			yield return 0;
			remain -= Time.deltaTime;
		}
		// The final snap is skipped if a newer FovTask has taken over.
		if (index == fovIndex)
		{
			Camera.main.fieldOfView = value;
			if (Warrior.FriendMarkCamera != null) Warrior.FriendMarkCamera.fieldOfView = value;
		}
	}

	private Ray GetAimRay()
	{
		// A Robot attacker shoots from its own view position and direction. Any other attacker
		// uses the screen-centre ray.
		var player = attackParams as Robot;
		if (player != null)
			return new Ray(player.ViewPosition, player.GetShootDirection(0));
		return Consts.ScreenCenterRay;
	}

	#endregion
}
