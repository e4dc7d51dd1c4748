/*
 * Sets up a test rig for the "_S" clips. Start assigns layers, wrap modes and a spine-only mix to
 * the states, and the public methods start clips by name. Play can stretch a clip to last a given
 * time, and several states are null-checked so a missing clip is skipped.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour {
	protected Animation anim;
	
	public void Start () {
		anim=animation;
		AnimationState state=anim["Walk_Fire"];
		state.layer=2;
		state.AddMixingTransform(transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"),true);
		state=anim["Fire_S"];
		state.layer=2;
		state.AddMixingTransform(transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"),true);
		
		
		state=anim["Death_S"];
		if(state!=null)
			state.wrapMode=WrapMode.Once;
		state=anim["Run_S"];
		if(state!=null)
			state.wrapMode=WrapMode.Loop;
		state=anim["Idle_S"];
		state.wrapMode=WrapMode.Loop;
		anim["Idle_S"].layer=0;
	
		// This runs after the layer-2 assignment above, so Walk_Fire ends up on layer 1.
		anim["Walk_Fire"].layer=1;
		state=anim["Reload_S"];
		if(state!=null)
			state.layer=1;
		
	}
	
	public virtual void EnterIdle(){
		anim.CrossFade("Idle_S");
	}
	
	public virtual void EnterWalk(){
		if(anim["Run_S"]!=null)
			anim.CrossFade("Run_S");
	}
	
	public virtual void Die(){
		if(anim.GetClip("Death_S")!=null)
			anim.CrossFade("Death_S");
	}
	
	public virtual void TakeIn(float time=-1){
		Play("TakeIn_S",time);
	}
	
	public virtual void Reload(float time){
		Play("Reload_S",time);
	}
	
	public virtual void WalkFire(float time=-1){
		Play("Walk_Fire",time);
	}
	
	public virtual void Fire(float time=-1){
		Play("Fire_S",time);
	}
	
	void Play(string animationName, float time=-1){
		AnimationState state;
		state=anim[animationName];
		if(state==null) return;
		// Speed is the clip length over the wanted duration: a 2-second clip with time 0.5 plays
		// at speed 4, and a negative time keeps normal speed.
		state.speed=time<0?1.0f:state.length/time;
		anim.Play(animationName);
	}
	
	public void OnGUI(){
		GUILayout.BeginArea(new Rect(50,50,300,200));
		GUILayout.BeginVertical();
		if(GUILayout.Button("Idle_S")){
			EnterIdle();
		}
		if(GUILayout.Button("Run_S")){
			EnterWalk();
		};
		if(GUILayout.Button("Walk_Fire")){
			WalkFire();
		};
		if(GUILayout.Button("Fire")){
			Fire();
		};
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
}
