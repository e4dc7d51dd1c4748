/*
 * Base for robot states kept as components beside Robot: Enter enables the component, Leave stops
 * this component's coroutines and disables it.
 */
using UnityEngine;

public abstract class BaseState : MonoBehaviour {
	
	protected Robot robot;
	
	protected void Awake() {
		robot=GetComponent<Robot>();
	}
	
	public virtual void Enter(){
		enabled=true;
	}
	
	public virtual void Leave(){
		StopAllCoroutines();
		enabled=false;
	}
	
	protected virtual void OnEnable() {
	
	}
	
	protected virtual void OnDisable() {
	
	}
}
