/*
 * Turns the robot on the horizontal plane toward its view target, frame by frame. It stops when
 * the range becomes reachable or the facing is within 10 degrees, and then leaves the Locate
 * state.
 */
using UnityEngine;
using intelligence;
using System.Collections;

public class LocateState : BaseState {
    private Transform cachTrans;

    public LocateState() : base() {}

    public override void Enter() {
        base.Enter();
        cachTrans = transform;
        StartCoroutine(Locating());
    }

    private IEnumerator Locating() {
        // The direction is flattened and fixed once at the start, so later changes of the view
        // target do not alter this turn.
        Vector3 dir = robot.ViewTarget.normalized;
        dir.y = 0;
        while (enabled) {
            RangeType type = robot.Range;
            if (Ranger.InReachable(type))
                break;

            Vector3 forward = cachTrans.forward;
            float angle = Vector3.Angle(forward, dir);
            Quaternion targetRotation = Quaternion.LookRotation(dir, Vector3.up);
            // For example, deltaTime 0.02, veer 90 and angle 45 give a blend of 0.04.
            cachTrans.localRotation = Quaternion.Lerp(cachTrans.localRotation, targetRotation, Time.deltaTime * robot.veer / angle);
            if (Quaternion.Angle(targetRotation, cachTrans.localRotation) < 10)
                break;

            yield return 0;
        }
        robot.Leave(StateType.Locate);
    }
}
