/*
 * Drives a character's Animation component for manual testing. Start puts the looping run, idle
 * and walk clips on layer 1 and the one-shot fire clips on layer 2, and the GUI buttons play each
 * clip's "_S" or "_L" variant as the shortgun toggle picks. Each frame, Update restores the spine
 * rotation saved by the last LateUpdate before animation runs, and LateUpdate then leans the
 * animated spine by pitch and yaw.
 */
using UnityEngine;

public class AnimationMix : MonoBehaviour {
	
	Transform spine;
	Vector3 spineLocalEuler;
	bool shortgun;
	public float pitch;
	public float yaw;
	
	void Start () {
	
		spine = transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
		spineLocalEuler=spine.localEulerAngles;
		AnimationState state=animation["Run_S"];
		state.layer=1;
		state.wrapMode=WrapMode.Loop;
		
		state=animation["Run_L"];
		state.layer=1;
		state.wrapMode=WrapMode.Loop;
		
		state=animation["Idle_S"];
		state.layer=1;
		state.wrapMode=WrapMode.Loop;
		
		state=animation["Idle_L"];
		state.layer=1;
		state.wrapMode=WrapMode.Loop;
		
		state=animation["Walk_S"];
		state.layer=1;
		state.wrapMode=WrapMode.Loop;
		
		state=animation["Walk_L"];
		state.layer=1;
		state.wrapMode=WrapMode.Loop;
	
		state=animation["Fire_S"];
		state.layer=2;
		state.wrapMode=WrapMode.Once;
		// Mixing only the spine branch, and blending it additively, lets firing move the upper
		// body on top of whatever layer-1 locomotion is running.
		state.AddMixingTransform(spine,true);

		state.blendMode=AnimationBlendMode.Additive;
		
		state=animation["Fire_L"];
		state.layer=2;
		state.wrapMode=WrapMode.Once;
		state.AddMixingTransform(spine,true);
		state.blendMode=AnimationBlendMode.Additive;
		
	}
	
	
	public virtual void EnterIdle(){
		animation.CrossFade("Idle"+(shortgun?"_S":"_L"));
	}
	
	public virtual void EnterWalk(){
		animation.CrossFade("Walk"+(shortgun?"_S":"_L"));
	}
	
	public void Play(string name){
		name=name+(shortgun?"_S":"_L");
		AnimationState state=animation[name];
		if(state==null) return;
		// Stopping first makes a repeated press restart the clip from its beginning.
		animation.Stop(name);
		animation.Play(name);
	}
	
	void Update () {
		if(spine!=null)
			spine.localEulerAngles=spineLocalEuler;
	}
	void LateUpdate () {
		if(spine!=null){
			spineLocalEuler=spine.localEulerAngles;
			// This is the root's right axis expressed in spine space, so pitch tilts about the
			// character's own sideways axis whatever the spine's pose; the up axis is recomputed
			// after the pitch turn.
			Vector3 axis=spine.transform.worldToLocalMatrix*transform.localToWorldMatrix*Vector3.right;
			spine.localEulerAngles=spineLocalEuler;
			spine.Rotate(axis,pitch,Space.Self);
			
			axis=spine.transform.worldToLocalMatrix*transform.localToWorldMatrix*Vector3.up;
			spine.Rotate(axis,yaw,Space.Self);
		}
	}
	
	public void OnGUI(){
		GUILayout.BeginArea(new Rect(50,50,300,200));
		GUILayout.BeginVertical();
		
		shortgun=GUILayout.Toggle(shortgun, "是否短枪");
		if(GUILayout.Button("Idle")){
			EnterIdle();
		}
		if(GUILayout.Button("Walk")){
			EnterWalk();
		}
		if(GUILayout.Button("Run")){
			Play("Run");
		};
		if(GUILayout.Button("Fire")){
			Play("Fire");
		};
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
}
