/*
 * Sends the robot to a random island point lying on the NavMesh and waits for it to arrive. For
 * targets tagged "island", it then turns to that island's rotation before leaving the Patrol
 * state. Enter picks the point, Patrolling drives the agent, and LookAt finishes the facing.
 */
using UnityEngine;
using intelligence;
using System.Collections;

public class PatrolState : BaseState {
    /// <summary>
    /// Index of the last island picked, -1 before any pick, fed back into RandomIsland on each try.
    /// </summary>
    private int island;
    private Transform cachTrans;

    public PatrolState() : base() {
        island = -1;
    }

    public override void Enter() {
        base.Enter();
        cachTrans = transform;
        NavMeshHit hit = new NavMeshHit();
        Transform target = null;
        // Up to 128 tries to find an island within 0.5 units of the NavMesh. After the last try, a
        // non-null target is used even if sampling failed.
        for (int i = 0; i++ < 128; ) {
            island = Level.Instance.RandomIsland(island);
            target = Level.Instance.GetIsland(island);
            if (target != null && NavMesh.SamplePosition(target.position, out hit, 0.5f, NavMesh.AllAreas))
                break;
        }
        if (target != null) {
            bool diretion = target.gameObject.tag.Equals("island");
            StartCoroutine(Patrolling(hit.position, target.rotation, diretion));
        } else
            robot.Leave(StateType.Patrol);
    }

    private IEnumerator Patrolling(Vector3 position, Quaternion rotation, bool updateDiretion) {
        if (robot.soldier.crouching) {
            robot.soldier.Stand();
            yield return new WaitForSeconds(0.5f);
        }

        robot.Move(position);
        // First waits for the path to be computed, then waits while the path is complete and more
        // than 0.5 units remain, or until the round ends.
        while (Status.Rounding && robot.navMeshAgent.enabled && robot.navMeshAgent.pathPending)  // init
            yield return new WaitForFixedUpdate();
        while (Status.Rounding && robot.navMeshAgent.enabled && (robot.navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete) && robot.navMeshAgent.remainingDistance > 0.5f)
            yield return new WaitForFixedUpdate();

        robot.Stop();
        if (updateDiretion)
            StartCoroutine(LookAt(rotation));
        else
            robot.Leave(StateType.Patrol);
    }

    private IEnumerator LookAt(Quaternion rotation) {
        float time = 0f;
        // Takes one second per full turn, so a 90 degree gap lasts 0.25 s. The final assignment
        // snaps to the exact rotation.
        float length = Quaternion.Angle(rotation, cachTrans.rotation) / 360;
        while (time < length) {
            float ratio = time / length;
            if (ratio < 1.0f) {
                cachTrans.rotation = Quaternion.Lerp(cachTrans.rotation, rotation, ratio);
                yield return 0;
                time += Time.deltaTime;
            } else
                break;
        }
        cachTrans.rotation = rotation;
        robot.Leave(StateType.Patrol);
    }
}
