/*
 * Chases the robot's target over the NavMesh while a guard coroutine looks for a different target
 * in reach. PursueTask runs toward the target for a random 1 to 3 seconds, re-aiming every half
 * second, and stops once the range is Close or reachable. GuardTask switches robot.target and
 * Range when SeekObject finds a new reachable target. Each coroutine calls Leave when it ends.
 */
using UnityEngine;
using intelligence;
using System.Collections;

public class PursueState : BaseState {
    private Warrior target;
    private RangeType rangeType;

    public PursueState() : base() { }

    public override void Enter() {
        base.Enter();
        float time = UnityEngine.Random.Range(1f, 3f);
        StartCoroutine(PursueTask(time));
        StartCoroutine(GuardTask(0.2f));
    }

    private IEnumerator PursueTask(float pursueTime) {
        if (robot.soldier.crouching)
            robot.soldier.Stand();

        yield return new WaitForSeconds(robot.hesitate);
        // rangeType holds what GuardTask's SeekObject call or an earlier entry stored. Only Close
        // or Vision ranges start a chase.
        if (rangeType == RangeType.Close || rangeType == RangeType.Vision) {
            RunTo(robot.reachableRange - 0.5f);
            while (robot.navMeshAgent.pathPending)  // init
                yield return new WaitForFixedUpdate();
        } else {
            robot.Leave(StateType.Pursue);
            yield break;
        }
        while (enabled) {
            rangeType = robot.Range;
            if (rangeType == RangeType.Close || Ranger.InReachable(rangeType))
                break;
            else
                yield return new WaitForSeconds(0.5f);

            pursueTime -= 0.5f;
            if (pursueTime <= 0)
                break;
            RunTo(mindistance);
        }
        robot.Stop();
        robot.Leave(StateType.Pursue);
    }

    private IEnumerator GuardTask(float idle) {
        while (enabled) {
            if (Status.HasCompete) {
                target = robot.SeekObject(out rangeType);
                if (target != null && target != robot.target && Ranger.InReachable(rangeType)) {
                    robot.target = target;
                    robot.Range = rangeType;
                    break;
                }
            }
            yield return new WaitForSeconds(idle);
        }
        robot.Leave(StateType.Pursue);
    }

    private float mindistance {
        // Caps the stopping distance. For example, a reachableRange of 15 gives 9.5, and 6 gives
        // 5.5.
        get { return Mathf.Min(robot.reachableRange, 10f) - 0.5f; }
    }

    private void RunTo(float stoppingDistance) {
        Vector3 destination = robot.target.transform.position;
        // Skips a new Move when the agent is disabled. It also skips it when the agent already has
        // a complete path ending within 1 unit of the target and more than the stopping distance
        // still remains.
        if (!robot.navMeshAgent.enabled || (robot.navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete && Vector3.Distance(robot.navMeshAgent.destination, destination) < 1f && robot.navMeshAgent.remainingDistance > stoppingDistance))
            return;

        robot.Move(destination, stoppingDistance);
    }
}
