/*
 * On entry, snaps the enemyStop point to the navmesh within 0.5 units and runs the robot there,
 * then stops it and leaves Escape. If no navmesh point is found, nothing starts and the state
 * stays enabled.
 */
using UnityEngine;
using System.Collections;

public class EscapeState : BaseState
{
	
	public EscapeState ()
	{
	}
	
	public override void Enter(){
		base.Enter();
		NavMeshHit hit;
		Transform atransform = global::AGreenArgs.Instance.enemyStop;
		Vector3 position = atransform.position;
		if (NavMesh.SamplePosition ( position, out hit, 0.5f,-1)) {
			StartCoroutine (Running (hit.position));
		}
	}

	IEnumerator Running(Vector3 position){
		robot.Move (position);
		while(robot.navMeshAgent.enabled && robot.navMeshAgent.pathPending){
			yield return new WaitForFixedUpdate ();
		}
		// Ends when the agent is disabled, the path is not complete, or the robot is within 0.5
		// units.
		while(robot.navMeshAgent.enabled && robot.navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete && robot.navMeshAgent.remainingDistance > 0.5f){
			yield return new WaitForFixedUpdate ();
		}
		robot.Stop ();
		robot.Leave (intelligence.StateType.Escape);
	}
}
