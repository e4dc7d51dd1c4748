/*
 * Spins the robot about its vertical axis for faintTime seconds after a half-second pause, picking
 * a new random turn speed every 15–25% of the spin time, then leaves the Faint state.
 */
using System;
using UnityEngine;
using System.Collections;

public class FaintState : BaseState
{
	private Transform cachTrans;
	
		
	public FaintState ()
	{
	}
	
	public override void Enter(){
		base.Enter();
		cachTrans=transform;
		StartCoroutine (Faintting(robot.faintTime));
	}
	
	static float VeerVelocity(float min,float max){
		// Speed is 120–240 degrees per second times -1, 0 or 1 (the integer Range excludes 3), so
		// the robot turns either way or pauses.
		return UnityEngine.Random.Range(min, max) * (UnityEngine.Random.Range(0,3) - 1);
	}
	
	static float VeerTime(float duration){
		return UnityEngine.Random.Range(duration*0.15f, duration*0.25f);
	}
	
	IEnumerator Faintting(float duration){
		yield return new WaitForSeconds(0.5f);
		float time,cost,factor;
		float velocity;
		// The pause counts toward the total, e.g. faintTime 3 gives 2.5 s of spinning with speed
		// changes every 0.375–0.625 s.
		duration -= 0.5f;
		time=0;
		cost = VeerTime(duration);
		velocity = VeerVelocity(120,240);
		while( time < duration ){
			factor = time/duration;
			if(factor >= 1 ) break;
			cachTrans.localEulerAngles += Vector3.up * velocity * Time.deltaTime;
			yield return 0;
			cost -= Time.deltaTime;
			time += Time.deltaTime;
			if(cost <= 0){
				velocity = VeerVelocity(120,240);
				cost = VeerTime(duration);
			}
		}
		robot.Leave( intelligence.StateType.Faint);
	}
}
