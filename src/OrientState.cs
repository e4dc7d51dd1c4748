/*
 * While the range is not Ballistic and Ranger reports it located, turns the robot toward the view
 * target about the vertical axis each frame and sets its pitch. Otherwise it leaves the Orient
 * state.
 */
using UnityEngine;
using intelligence;
using System.Collections;

public class OrientState : BaseState {

    private Transform cachTrans;

    public OrientState() : base() {
    }

    public override void Enter() {
        base.Enter();
        cachTrans = transform;
        StartCoroutine(Orienting());
    }

    private IEnumerator Orienting() {
        while (enabled) {
            RangeType type = robot.Range;
            if (type != RangeType.Ballistic && Ranger.IsLocated(type)) {
                Vector3 target = robot.ViewTarget.normalized;
                Vector3 forward = cachTrans.forward;
                float yaw = Util.CalcYaw(target, forward);
                // Turning is skipped when the yaw is 0.1 or less, which also keeps the divisor
                // below away from zero.
                if (yaw > 0.1f) {
                    Quaternion targetRotation = Quaternion.LookRotation(target, Vector3.up);
                    // Clearing x and z keeps only the heading part of the look rotation.
                    targetRotation.x = targetRotation.z = 0;
                    cachTrans.localRotation = Quaternion.Lerp(cachTrans.rotation, targetRotation, Time.deltaTime * robot.veer / yaw);
                }
                robot.Pitch(Util.CalcPitch(target));
                yield return 0;
            } else
                break;
        }
        robot.Leave(StateType.Orient);
    }
}
