/*
 * Composite state: asks the subclass via DesideCurrentState for a child, enters it, and whenever
 * that child finishes picks the next, finishing itself true once none is returned.
 */
using UnityEngine;
using System.Collections;

//多级状态机
public abstract class FSMAIState : AIState {
	//当前内部状态
	protected AIState currentState = null;
	//决定内部状态
	public abstract AIState DesideCurrentState();
	//进入
	public override void Enter() {
		currentState = DesideCurrentState();
		if(currentState != null) {
			currentState.FinishEvent += OnSubStateFinished;
			currentState.Enter();
		}
	}
	//子状态结束
	protected void OnSubStateFinished(bool success, AIState lastState) {
		lastState.FinishEvent -= OnSubStateFinished;
		currentState = DesideCurrentState();
		if(currentState == null) {
			Finish(true);
		} else {
			currentState.FinishEvent += OnSubStateFinished;
			StartCoroutine(EnterNextStage());
		}
	}
	private IEnumerator EnterNextStage() {
		// The next child is entered one fixed step later rather than inside the previous child's
		// Finish call.
		yield return new WaitForFixedUpdate();
		currentState.Enter();
	}

	public override void Exit() {
		if(currentState != null) {
			currentState.Finish(false, true, false);
		}
	}
}
