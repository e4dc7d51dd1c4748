/*
 * Frame-driven state machine base: each Update calls the virtual handler matching state. All
 * handlers, range checks and damage and death callbacks are empty here, so behaviour and state
 * changes must come from a subclass.
 */
using UnityEngine;

/**
AI的智能状态
**/
public class Intelligence : MonoBehaviour {

	protected State state { get; set; }

	void Awake() {
		// Set in Awake so the first Update already dispatches to Idle.
		state = State.Idle;
	}

	void Update() {
		UpdateState();
	}

	protected virtual void UpdateState() {
		switch (state) {
			case State.Idle:
				Idle();
				break;
			case State.Seek:
				Seek();
				break;
			case State.Attack:
				Attack();
				break;
			case State.Dead:
				Dead();
				break;
			case State.Revive:
				Revive();
				break;
		}
	}

	//空闲，执行自己逻辑
	protected virtual void Idle() {

	}
	//发现敌人，追踪敌人
	protected virtual void Seek() {

	}
	//攻击敌人
	protected virtual void Attack() {

	}
	//死亡
	protected virtual void Dead() {

	}
	//复活
	protected virtual void Revive() {

	}

	protected virtual bool inAttackRange {
		get {
			return false;
		}
	}

	protected virtual bool inFollowRange {
		get {
			return false;
		}
	}

	public virtual void OnWounded(int damage) {

	}

	public virtual void OnDied() {
		
	}
}
