/*
 * Base for AI states: Enter and Exit are hooks, and Finish exits, stops this state's coroutines,
 * disables it, then optionally raises FinishEvent with the result and optionally destroys the
 * component.
 */
using UnityEngine;

/**
AI的一个状态
**/
public class AIState : MonoBehaviour {
	protected AIAgent aiAgent;
	public event System.Action<bool, AIState> FinishEvent;
	
	public virtual void Awake() {
		aiAgent = GetComponent<AIAgent>();
	}
	
	public void Finish(bool result, bool destroySelf = true, bool triggerEvents = true) {
		Exit();	//状态的常规推出
		StopAllCoroutines();
		this.enabled = false;
		if(triggerEvents && FinishEvent != null) {		//事件逻辑
			FinishEvent(result, this);
		}
		if(destroySelf) {		//可选的自动销毁
			Destroy(this);
		}
	}

	
	public virtual void Enter() {
		
	}
	
	public virtual void Exit() {
		
	}
}
