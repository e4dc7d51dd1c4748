/*
 * Plays idle for idleTime plus or minus up to idleWave seconds, then leaves Idle; on entry it
 * reloads early if the clip is no fuller than reloadActive percent.
 */
using client;
using client.data;
using intelligence;
using UnityEngine;
using System.Collections;

public class IdleState : BaseState
{
	
	
	public IdleState ()
	{
		
	}
	
	public override void Enter(){
		base.Enter();
		robot.animationAct.EnterIdle ();
		StartCoroutine (Idling ());
		if(robot.IsIdle && robot.reloadActive > 0){
			Reloading ();
		}
	}
	
	IEnumerator Idling ()
	{
		yield return new WaitForSeconds (robot.idleTime + Random.Range (-robot.idleWave, robot.idleWave));
		robot.Leave (StateType.Idle);
	}
	
	void Reloading ()
	{
		PlayerData data = DataPool.GetPlayerData (robot.soldier.roleid);
		if (data != null && Judger.IsConventional (data.weaponpos)){
			// Integer percentage of the clip still loaded, e.g. 6 of 30 gives 20, reloading when
			// reloadActive is 20 or more.
			int clip = 100*data.ammoInClip/GameData.instance.GetGun (data.weaponid).clip;
			if(clip <= robot.reloadActive){
				robot.Reload ();
			}
		}
	}
}
