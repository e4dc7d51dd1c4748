/*
 * Walks the agent to target with the NavMeshAgent, finishing true on arrival or false if no
 * destination could be set; set the fields before Enter.
 */
using UnityEngine;
using System.Collections; 

//直接去某个地方
public class GoTarget : AIState {
	//目标位置
	public Vector3 target;
	public bool updateRotation;
	//向目标靠近，距离为distance
	public float distance;
	
	public override void Enter() {
		// distance becomes the stopping distance; distance 2 ends the walk with 2 m left, while
		// distance 0.2 still ends it at 0.5 m, per the check in GoTargetTask.
		aiAgent.navMeshAgent.stoppingDistance = distance;
		aiAgent.navMeshAgent.updatePosition = true;
		aiAgent.navMeshAgent.updateRotation = updateRotation;
		bool success = aiAgent.navMeshAgent.SetDestination(target);
		if(!success) {
			aiAgent.animationAct.EnterIdle();
			// Finishing waits one fixed step so it never happens inside the Enter call itself.
			StartCoroutine(FinishTask());
			return;
		}
		aiAgent.animationAct.EnterWalk();
		StartCoroutine(GoTargetTask());
	}

	private IEnumerator FinishTask() {
		yield return new WaitForFixedUpdate();
		Finish (false);
	}
	
	public override void Exit() {
		aiAgent.navMeshAgent.Stop(true);
		aiAgent.animationAct.EnterIdle();
	}

	private IEnumerator GoTargetTask() {
		yield return new WaitForFixedUpdate();
		// Counts as arrived within 0.5 m, or within stoppingDistance if that is larger.
		while(aiAgent.navMeshAgent.remainingDistance > Mathf.Max(0.5f, aiAgent.navMeshAgent.stoppingDistance)) {
			yield return new WaitForFixedUpdate();
		}
		aiAgent.animationAct.EnterIdle();
		Finish(true);
	}
}
