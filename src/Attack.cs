/*
 * Chases and shoots the agent's aimedTarget with two coroutines running side by side: ShootTask
 * turns toward the target and fires when a raycast reaches it, while Approach moves the agent
 * based on distance and the shootable flag ShootTask sets. Enter needs aimedTarget set, as it
 * subscribes to its DeadEvent.
 */
using UnityEngine;
using System.Collections;

public class Attack : AIState {
	private bool shootable;
	//进入和退出
	public override void Enter() {
		StartCoroutine(ShootTask());
		StartCoroutine(Approach());
		aiAgent.aimedTarget.DeadEvent += OnTargetDie;
	}
	
	public override void Exit() {
		// Guarded because ClearTarget may already have unsubscribed and nulled the target before
		// Finish calls Exit.
		if(aiAgent.aimedTarget != null) {
			aiAgent.aimedTarget.DeadEvent -= OnTargetDie;
		}
		aiAgent.navMeshAgent.Stop(true);
		aiAgent.animationAct.EnterIdle();
	}
	
	private void ClearTarget() {
		aiAgent.aimedTarget.DeadEvent -= OnTargetDie;
		aiAgent.aimedTarget = null;
	}
	
	private void OnTargetDie(int attacker, int killtype) {
		ClearTarget();
		Finish(false, true, true);
	}
	
	//射击协程	
	private IEnumerator ShootTask() {
		float lastShootTime = 0;
		while(enabled) {
			yield return new WaitForFixedUpdate();
			if(aiAgent.aimedTarget == null) {
				Finish(true);
				yield break;
			} else {
				Vector3 targetDirection = aiAgent.aimedTarget.AimedPosition - aiAgent.warrior.AimedPosition;
				float targetOffset = targetDirection.magnitude;
				Ray ray = new Ray(aiAgent.warrior.AimedPosition, targetDirection);
				RaycastHit hitInfo;
				// shootable is shared with Approach and ChangeShootPosition; it is true only when
				// the ray toward the target hits a collider in layer 8 within the target's
				// distance.
				shootable = Physics.Raycast(ray, out hitInfo, targetOffset,  1 << 8);
				if(shootable) {					//	玩家在射击范围内，并且方向是面对的
					Debug.DrawRay(ray.origin, targetDirection, Color.green);
					Quaternion lookAt = Quaternion.LookRotation(targetDirection, Vector3.up);
					lookAt.x = lookAt.z = 0;
					transform.rotation =  Quaternion.Lerp(transform.rotation, lookAt, Time.deltaTime * AIAgent.turningLerpCount);
					// Fires at most once per 0.5 seconds; a shot at 1.0 s allows the next only
					// after 1.5 s.
					if(Time.time - lastShootTime > 0.5f) {
						lastShootTime = Time.time;
						aiAgent.weapon.Attack();
					}
					yield return new WaitForFixedUpdate();
				} else {						//	玩家进入射击范围，但方向错误
					Debug.DrawRay(ray.origin, targetDirection, Color.red);
				}
			}
		}
	}
	
	//接近协程
	private IEnumerator Approach() {		
		while(true) {
			yield return new WaitForFixedUpdate();
			if(aiAgent.aimedTarget == null) {
				Finish(true);
				yield break;
			} else {
				Vector3 targetDirection = aiAgent.aimedTarget.trans.position - aiAgent.warrior.AimedPosition;
				float targetOffset = targetDirection.magnitude;		//目标的距离
				// With sightRange 30 and bestShootDistance 10: at 35 the target is dropped, at 15
				// the agent walks closer, at 5 with line of fire it holds for a second, and at 1.5
				// with line of fire it backs off.
				if(targetOffset > aiAgent.sightRange) {			//攻击目标超出追踪范围
					ClearTarget();
					Finish(false);
					yield break;
				} else if(targetOffset < aiAgent.bestShootDistance) {
					if(shootable) {									//玩家在射击范围内，并且方向是面对的
						if(targetOffset < 2f) {							//太近了
							yield return StartCoroutine(GoAway());
						} else {										//现在恰好合适
							yield return new WaitForSeconds(1f);
						}
					} else {										//玩家进入射击范围，但未正对
						// Without line of fire, a target farther than 1 m makes the agent walk
						// toward it to find a clear shot; nearer than that the state finishes
						// false.
						if(targetOffset > 1f) {							//换个射击位置
							yield return StartCoroutine(ChangeShootPosition());
						} else {										//太近了
							yield return new WaitForFixedUpdate();
							Finish(false);
							yield break;
						}
					}
				} else {
					yield return StartCoroutine(GoInsideBestShootDistance());
				}
			}
		}
	}
	//向玩家靠近，直到达到理想瞄准距离
	private IEnumerator GoInsideBestShootDistance() {
		aiAgent.navMeshAgent.stoppingDistance = aiAgent.bestShootDistance;
		bool success =  aiAgent.navMeshAgent.SetDestination(aiAgent.aimedTarget.trans.position);
		while(aiAgent.navMeshAgent.pathPending) {
			yield return new WaitForFixedUpdate();
		}
		if(!success) {
			aiAgent.navMeshAgent.Stop(true);
			aiAgent.animationAct.EnterIdle();
		} else {
			aiAgent.animationAct.EnterWalk();
			float lastMovedTime = Time.time;
			// Walks for about one second whether or not it arrives, then stops so Approach can
			// decide again.
			while(Time.time - lastMovedTime < 1f) {						//运动超时
				aiAgent.navMeshAgent.updatePosition = true;
				yield return new WaitForSeconds(0.1f);
			}
			aiAgent.navMeshAgent.Stop(true);
			aiAgent.animationAct.EnterIdle();
		}
	}
	//选择射击点
	private IEnumerator ChangeShootPosition() {			//射击位置插值
		float lastMovedTime = Time.time;
		aiAgent.navMeshAgent.stoppingDistance = 0f ;
		aiAgent.navMeshAgent.updatePosition = true;
		aiAgent.navMeshAgent.updateRotation = true;
		bool success = aiAgent.navMeshAgent.SetDestination(aiAgent.aimedTarget.trans.position);
		while( aiAgent.navMeshAgent.pathPending ) {
			yield return new WaitForFixedUpdate();
		}
		// Less than 1 m of path left counts as already there, so no walk starts.
		if(!success || aiAgent.navMeshAgent.remainingDistance < 1f) {
			aiAgent.animationAct.EnterIdle();
			aiAgent.navMeshAgent.Stop(true);
		} else {
			aiAgent.animationAct.EnterWalk();
			// Stops once ShootTask reports line of fire, after one second, or within 1 m of the
			// destination.
			while(!shootable && (Time.time - lastMovedTime < 1f 
				&& aiAgent.navMeshAgent.remainingDistance >= 1f)) {
				yield return new WaitForSeconds(0.1f);
			}
			aiAgent.animationAct.EnterIdle();
			aiAgent.navMeshAgent.Stop(true);
		}
	}
	//走向离目标较远的出生点
	private IEnumerator GoAway() {
		int i = 0;
		// Picks the first spawn point at least 2 m from the target, ending on the last one if none
		// qualifies; SpawnPoints must not be empty.
		Vector3 targetPosition = Level.Instance.SpawnPoints[i].position;
		while(i < Level.Instance.SpawnPoints.Length - 1 && 
			(targetPosition - aiAgent.aimedTarget.trans.position).magnitude < 2f)
			targetPosition = Level.Instance.SpawnPoints[++i].position;
		if(i == Level.Instance.SpawnPoints.Length) {
			yield break;
		}
		bool success = aiAgent.navMeshAgent.SetDestination(targetPosition);
		while( aiAgent.navMeshAgent.pathPending ) {
			yield return new WaitForFixedUpdate();
		}
		if(!success) {
			aiAgent.navMeshAgent.Stop(true);
			aiAgent.animationAct.EnterIdle();
		} else {
			aiAgent.animationAct.EnterWalk();
			float lastMovedTime = Time.time;
			while(Time.time - lastMovedTime < 1f) {						//运动超时
				aiAgent.navMeshAgent.updatePosition = true;
				yield return new WaitForSeconds(0.1f);
			}
			aiAgent.navMeshAgent.Stop(true);
			aiAgent.animationAct.EnterIdle();
		}
	}
}
