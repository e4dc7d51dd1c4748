/*
 * Reads the keyboard each frame for the Warrior on the same object. WASD builds a direction on the
 * horizontal plane of the first child's axes, and Q, E and Space trigger crouch, stand and jump
 * when the key is released. The resulting velocity reaches the warrior only when a TouchMover
 * exists and is not being touched.
 */
using UnityEngine;

public class Inputer : MonoBehaviour {
    private Warrior warrior;
    private Transform lookObject;
	
	private readonly int[] weapons = { 102101, 306081, 107051, 103101 };

    void Awake() {
		warrior = GetComponent<Warrior>();
		// This assumes the warrior has at least one child, because its axes define the movement
		// directions.
		lookObject = warrior.transform.GetChild(0);
	}
	
	void Update() {
		// If either reference is missing, the component removes itself instead of running.
		if(warrior == null || lookObject == null) {
			Destroy(this);
			return;
		}
		
		Vector3 v3 = Vector3.zero;
		Vector3 forward = lookObject.forward;
		// Zeroing y keeps movement horizontal even when the view is pitched up or down.
		forward.y = 0;
		Vector3 right = lookObject.right;
		right.y = 0;
		
		// Each held key adds a vector, but only the direction survives rescaling, so W and S
		// together cancel to zero.
		if(Input.GetKey(KeyCode.W)) {
			v3 += forward.normalized * warrior.VelocityRun;
		}
		
		if(Input.GetKey(KeyCode.S)) {
			v3 += -forward.normalized * warrior.VelocityRun;
		}
		
		if(Input.GetKey(KeyCode.A)) {
			v3 += -right.normalized * warrior.VelocityRun;
		}

		if(Input.GetKey(KeyCode.D)) {
			v3 += right.normalized * warrior.VelocityRun;
		}
		
		
		if(Input.GetKeyUp(KeyCode.Q)) {
        	warrior.Crouch();
		}
		if(Input.GetKeyUp(KeyCode.E)) {
        	warrior.Stand();
		}
		if(Input.GetKeyUp(KeyCode.Space)) {
			warrior.Jump();
		}
		
		//当视野与速度相同时，角色即可以视野方向为基准移动；否则则和速度产生一个夹角移动
		v3 = v3.normalized * ( !warrior.crouching ? warrior.VelocityRun : warrior.VelocityCrouchWalk);
		
		if(TouchMover.Instance != null && !TouchMover.Instance.IsTouching) { // 和触控比较
			warrior.Speed = v3;
		}
		
		if(Input.GetKeyDown(KeyCode.K)) {
			ClientManager.DiamondDrop(1, 10, gameObject.transform.position, 1, 1, 10);
		}
	}
    
	float Velocity {
        get {
            if (warrior == null || !warrior.alive || warrior.weapon == null) {
                return 0F;
            } else if (warrior.crouching) {
                return 1.75F;
            } else {
                return warrior.weapon != null && warrior.weapon.Prepared ? 3.5F : 7;
            }
        }
    }
}
