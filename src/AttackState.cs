/*
 * Runs a robot's combat as four coroutines started together in Enter: one fires bursts, one starts
 * random dodges, one watches the player's score for missed shots, and one retargets. They share
 * state, which holds the running dodge kind or -1 for none, and prescore, the score sampled once
 * the target is in an aggressive range. Leave resets both after the base class stops all
 * coroutines. Shooting ends, and the robot leaves Attack, once the range is neither aggressive nor
 * reachable.
 */
using client;
using client.data;
using intelligence;
using UnityEngine;
using System.Collections;

public class AttackState : BaseState
{
	
	/// <summary>
	/// Dodge kind from RandState (0 sway, 1 pose, 2 jump), or -1 while none runs; each dodge
	/// coroutine sets it back to -1 when it ends.
	/// </summary>
	int state;
	int fires;
	float gap;
	/// <summary>
	/// Player score taken when the target first enters an aggressive range; -1 means not yet taken.
	/// </summary>
	int prescore;
	
	/// <summary>
	/// Shots left in the current burst, counted down from fires.
	/// </summary>
	int fireCount;
	
	public AttackState ()
	{
		
		state = -1;
		prescore = -1;
	}
	
	/// <summary>
	/// Reloads burst size and shot interval from the robot and refills the burst counter.
	/// </summary>
	void Dartle(){
		this.fires = robot.firecount;
		this.gap = robot.firegap;
		
		this.fireCount = fires;
	}
	
	/// <summary>
	/// Gives about 80% sway (0), 10% pose (1) and 10% jump (2); for example g = 0.85 returns 1.
	/// </summary>
	static int RandState ()
	{
		float g = Random.Range (0f, 1f);
		if (g <= 0.8f) {
			return 0;
		} else if (g <= 0.9f) {
			return 1;
		} else {
			return 2;
		}
	}

	

	public override void Enter(){
		base.Enter();
		Dartle();
		StartCoroutine (ShootTask ());
		if (robot.dodgeFreq > 0) {
			StartCoroutine (DodgeTask ());
		}
		StartCoroutine (CheckHit ());
		StartCoroutine (GuardTask ());
	}
	
	public override void Leave()
	{
		base.Leave ();
		state = -1;
		prescore = -1;
	}

	IEnumerator ShootTask ()
	{
		RangeType range;
		while(enabled)
		{
			// A busy robot just waits; otherwise ammo, then clip, then range are checked in that
			// order.
			if (!robot.IsIdle) {
				yield return new WaitForFixedUpdate ();
			} else if (robot.IsAmmoEmpty){//子弹用完
				robot.TakeIn();
				yield return new WaitForFixedUpdate ();
			} 
			else if(robot.IsClipEmpty){//弹夹弹完
				if(robot.IsIdle)
					robot.Reload ();
				if(robot.reloadCover == 1){
					RandDodge();
				}
				yield return new WaitForFixedUpdate ();
			} else {
				range = robot.Range;
				if (Ranger.InAgressire (range)) {
					robot.Leave (StateType.Orient);
					if (prescore == -1) {
						prescore = GetScore ();
					}
					// With fireDodging at 0, shots go out only while a dodge is running.
					if (fireCount > 0 && !(state == -1 && robot.fireDodging==0)) {
						// Only the first shot of a burst waits fireAdjust seconds.
						if (fireCount == fires) {
							yield return new WaitForSeconds (robot.fireAdjust);
						}
						robot.Attack ();
						fireCount--;
						yield return new WaitForSeconds (gap);
						// Refilling here makes the next pass start a new burst, with its
						// fireAdjust delay.
						if (fireCount <= 0) {
							Dartle ();
						}
					}
					yield return new WaitForFixedUpdate ();
				} else if (Ranger.InReachable (range)) {
					robot.Enter (StateType.Orient);
					yield return new WaitForFixedUpdate ();
				} else {
					// Out of reach: the loop ends and the robot leaves the Attack state.
					break;
				}
			}
		}
		robot.Leave (StateType.Attack);
	}
	/// <summary>
	/// Periodically selects a random dodge behaviour.
	/// </summary>
	IEnumerator DodgeTask ()
	{	
		// The first wait is dodgeFreq minus dodgeTime; once RandDodge reports a dodge kind, time
		// drops to 0 and later waits last the full dodgeFreq.
		float time = robot.dodgeTime;
		while(enabled)
		{
			yield return new WaitForSeconds (robot.dodgeFreq-time);
			if(RandDodge()!=-1){
				time = 0;
			}
		}
	}
	
	/// <summary>
	/// Starts a dodge only when none is running, lasting dodgeTime plus or minus up to dodgeWave;
	/// Jump ignores this duration.
	/// </summary>
	int RandDodge() {
		if (state == -1) {
			state = RandState ();
			float wave = robot.dodgeWave;
			float time = robot.dodgeTime+Random.Range (-wave, wave); 
			if (state == 0) {
				StartCoroutine (Sway (time));
			} else if (state == 1) {
				StartCoroutine (Pose (time));
			} else if (state == 2) {
				StartCoroutine (Jump ());
			}
		}
		return state;
	}
	
	IEnumerator Sway (float times)
	{
		int k = 0;
		// Rounds the duration to half-second strides, e.g. 1.3 s gives (int)(2.6 + 0.5) = 3
		// strides.
		int steps = (int)(times / 0.5f + 0.5f);
		float time = 0.5f;
		
		Transform thisTransform = robot.transform;
		Vector3 direction;
		Vector3 moveTowards;
		
		while (k < steps && enabled) {
			time = 0.5f;
			// Each stride goes left or right of the robot's current facing at random.
			direction = Random.Range (-1.0f, 1.0f) > 0 ? -thisTransform.right : thisTransform.right;
			direction.y = 0;
			if (!robot.navMeshAgent.enabled) {
				break;
			}
			// Stops the agent's own path so it does not fight the manual Move calls below.
			robot.navMeshAgent.Stop ();
			robot.navMeshAgent.updatePosition = true;
			moveTowards = robot.GetSpeed (false) * direction;
			robot.soldier.Speed = moveTowards;
			robot.animationAct.EnterRun ();
			while (enabled && robot.soldier.alive && robot.navMeshAgent.enabled && time > 0) {
				time -= Time.deltaTime;
				robot.navMeshAgent.Move (moveTowards * Time.deltaTime);
				yield return 0;
			}
			k++;
		}
		robot.animationAct.EnterIdle ();
		// Reset even after an early break, so the next dodge can start.
		state = -1;
	}
	
	IEnumerator Pose (float times)
	{
		if (robot.soldier.crouching) {
			robot.soldier.Stand ();
		} else {
			robot.soldier.Crouch ();
		}
		yield return new WaitForSeconds (times);
		state = -1;
	}
	
	IEnumerator Jump ()
	{
		if(!robot.soldier.jumping) {
			robot.soldier.Jump ();
			while (robot.soldier.jumping) {
				yield return new WaitForFixedUpdate ();
			}
		}
		state = -1;
	}
	
	/// <summary>
	/// While a dodge runs and prescore is set, compares the score every 3 seconds; with no gain it
	/// moves toward a target more than 10 units away, and within 10 units the coroutine ends.
	/// </summary>
	IEnumerator CheckHit ()
	{
		int lastScore;
		float dist;
		while (enabled) {
			if (prescore == -1 || state == -1) {
				yield return new WaitForSeconds (0.5f);
			} else {
				yield return new WaitForSeconds (3);
				lastScore = GetScore ();
				if (lastScore == prescore) {
					if (robot.target != null) {
						dist = robot.ViewTarget.magnitude;
						if (dist > 10) {
							robot.Move (robot.target.trans.position, dist - 1);
						} else {
							break;
						}
					}
				}
				prescore = lastScore;
			}
		}
	}
	
	/// <summary>
	/// Once a second, when Status.HasCompete holds, switches to a newly found object only if its
	/// range is reachable.
	/// </summary>
	IEnumerator GuardTask ()
	{
		RangeType type;
		Warrior obj;
		while (enabled) {
			if(Status.HasCompete){
				obj = robot.SeekObject (out type);
				if (obj != null && obj != robot.target) {
					if (Ranger.InReachable (type)) {
						robot.target = obj;
						robot.Range = type;
					}
				}
			}
			yield return new WaitForSeconds (1);
		}
	}
	
	/// <summary>
	/// Returns 0 when the player has no data.
	/// </summary>
	int GetScore ()
	{
		PlayerData data = DataPool.GetPlayerData (robot.soldier.roleid);
		return data == null ? 0 : data.score;
	}
}
