/*
 * Melee weapon built from melee data. Synch shortens the swing interval for the user by a talent
 * percentage. FireTask launches OneShot without waiting for it and keeps Firing set for speed
 * seconds. OneShot plays animation, audio and effects, and when the role is related it looks for
 * one target in a fan, reports the swing via warrior.Shoot, and plays body audio half a fire time
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.gclient;

public class AMelee : AWeapon {
	public float speed;
	public float range;
	
	private AGunAudio meleeAudio;
	private AudioArg bodyAudio;
	private AudioArg wallAudio;
	private int fxtype;
	public float fanAngle = 90;
	public override float ShootFreq {
		get {
			return speed;
		}
	}

	public override float HitGap {
		get {
			// Hit moment is 65% into the fire time.
			return fireTime*0.65f;
		}
	}

	override protected void Synch(int id) {
		base.Synch(id);
		
		com.syvanex.data.Melee model = GameData.instance.GetMelee(id);
		actType = model.actType;
		shootType = Sound.Melee;
		
		speed = model.speed;
		range = model.range;
		fanAngle = model.fanAngle;
		bodyAudio = AGunAudio.GetAudio(model.bodyAudioSource, model.hitAudioDelay, 1);
		wallAudio = AGunAudio.GetAudio(model.wallAudioSource, model.hitAudioDelay, 1);
		
		if (warrior!= null && warrior.isUser)
			speed *= 1-TalentManager.MeleeAcc*0.01F;
		
		meleeAudio = AGunAudio.GetGunAudio(id);
		fxtype = model.fx;
	}

	override protected void Initialize() {
		base.Initialize();
		AttachFX(fxtype);
	}

	override protected IEnumerator FireTask() {
		
		Firing = true;
		float start = Time.time;
		StartCoroutine(OneShot());
		float diff = speed+start-Time.time;
		if (diff>0)
			yield return new WaitForSeconds(diff);
		
		Firing = false;
	}

	override protected IEnumerator OneShot() {
		if (warrior.alive)
			WeaponAnimator.Fire(UnityEngine.Random.Range(1, 3));	//shoot animation control
		PlayAudio(meleeAudio.FireAudio, true);
		StartCoroutine(ShowEffects());

		if (client.DataPool.IsRelated(warrior.roleid)) {
			Ray ray = GetAimRay();
			List<TargetHit> ths = CaptureHit(ray, range,true);
			warrior.Shoot(ray.origin,ray.direction, ths);
			if (ths.Count>0) {
				yield return new WaitForSeconds(fireTime*0.5F);
					
				PlayAudio(bodyAudio);
			}
		}
		yield return 0;
	}
	
	protected List<TargetHit> CaptureHit (Ray ray,float maxRange,bool hitAudio = false) {
		// The same cached list is cleared and returned on each call.
		Util.ReleaseToPool<TargetHit>(cachedTargetHits);
		TargetHit th = ClientManager.IsAlarmEnemy(warrior,ray.direction,maxRange,fanAngle);
		if (th!=null)
			cachedTargetHits.Add(th);
		else {
			// Wall audio plays only when no target was found and the ray hits.
			if (Physics.Raycast(ray,maxRange,1048577))
				PlayAudio(wallAudio);
		}
		return cachedTargetHits;
	}
	
	protected override IEnumerator TakeIn() {
		TakeIning = true;
		WeaponAnimator.TakeIn();
		PlayAudio(meleeAudio.TakeAudio, true);
		yield return new WaitForSeconds(takeTime);
		TakeIning = false;
	}
	
	IEnumerator ShowEffects() {
		PlayEffects();
		yield return new WaitForSeconds(fireTime);
		StopEffects();
	}
	
	Ray GetAimRay() {
		//warrior fire mode
		Robot robot = attackParams as Robot;
		if (robot!= null)
			return new Ray(robot.ViewPosition, robot.GetShootDirection(0));
		return Consts.ScreenCenterRay;
	}
	
}
