/*
 * Plays a death camera sequence each time the component is enabled. It turns this object to face
 * the main camera's yaw and spawns a ragdoll pushed back by an impulse. It then eases toward an
 * offset around the ragdoll. If the attacker is found, it waits, eases to an offset near the
 * attacker and follows it. Finally it disables itself. reliaveDelay is the total time budget, and
 * each phase's duration is subtracted from it.
 */
using UnityEngine;
using System.Collections;

public class DeadHandler : MonoBehaviour
{
	public float reliaveDelay;
	public float lookAttackerTime;
	public Vector3 lookAttackerOffset;
	public float lookDeadStay;
	public float lookDeadTime;
	public Vector3 lookDeadPlaceOffset;
	public AnimationCurve curve;
	public Object ragdoll;
	
	[HideInInspector]
	public int attackerId;
	public float deadForce;

	public void OnEnable()
	{
		StopCoroutine("ShowKillTask");
		StartCoroutine(ShowKillTask());
	}
	
	IEnumerator ShowKillTask()
	{
		Transform cameraTransform = Camera.main.transform;
		Vector3 cameraEulerAngle = cameraTransform.localRotation.eulerAngles;
		
		Transform transform = base.transform;
		// Pitch and roll are zeroed so only the camera's yaw is copied.
		cameraEulerAngle.x = cameraEulerAngle.z= 0;
		transform.rotation = Quaternion.Euler(cameraEulerAngle);
		cameraTransform.localRotation = Quaternion.identity;
		
		
		if (this.ragdoll != null)
		{
			GameObject go = (GameObject)GameObject.Instantiate(this.ragdoll, transform.position, transform.rotation);
			Transform ragTransform = go.transform;

			Transform p = ragTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head");
			// If the head bone path is not found, the ragdoll's root rigidbody gets the impulse
			// instead.
			Rigidbody rb = (p != null) ? p.rigidbody : go.rigidbody;
			// The impulse points opposite to the camera's forward, scaled by deadForce.
			rb.AddForce(cameraTransform.forward * -deadForce, ForceMode.Impulse);
			
			// The offset uses the ragdoll's axes at spawn time and is computed once, while
			// finalPos is recomputed every frame so the view follows the falling body.
			Vector3 dstPos = ragTransform.right * lookDeadPlaceOffset.x + Vector3.up * lookDeadPlaceOffset.y +
				ragTransform.forward * lookDeadPlaceOffset.z;
			Vector3 initPos = transform.position;
			Quaternion initRotation = transform.rotation;
			float eclipseTime = Time.time;
			float radio = Time.time - eclipseTime ;

			while (radio < this.lookDeadTime)
			{
				Vector3 finalPos = ragTransform.position + dstPos;
				// Looking along -dstPos faces back toward the ragdoll point.
				Quaternion finalRotation = Quaternion.LookRotation(-dstPos);
				// Elapsed time is normalised and shaped by the curve. For example, with
				// lookDeadTime 2 and 1 s elapsed, the curve is evaluated at 0.5.
				radio = this.curve.Evaluate(radio / this.lookDeadTime);
				transform.position = Vector3.Lerp(initPos, finalPos, radio);
				transform.rotation = Quaternion.Lerp(initRotation, finalRotation, radio);
				yield return 0;
				// radio is reset to raw elapsed seconds for the loop test, since the curve value
				// replaced it.
				radio = Time.time - eclipseTime;
			}
			
			Warrior attacker = ClientManager.GetPlayer(this.attackerId);
			if (attacker != null)
			{
				yield return new WaitForSeconds(this.lookDeadStay);
				
				Transform attackerTransform = attacker.transform;
				dstPos = attackerTransform.forward * lookAttackerOffset.z + Vector3.up * lookAttackerOffset.y +
					attackerTransform.right * lookAttackerOffset.x;
				initPos = transform.position;
				initRotation = transform.rotation;
				eclipseTime = Time.time;
				radio = Time.time - eclipseTime;

				while (radio <= this.lookAttackerTime)
				{
					Vector3 finalPos = attackerTransform.position + dstPos;
					Quaternion finalRotation = Quaternion.LookRotation( -dstPos);
					radio = this.curve.Evaluate(radio / this.lookAttackerTime);
					transform.position = Vector3.Lerp(initPos, finalPos, radio);
					transform.rotation = Quaternion.Lerp(initRotation, finalRotation, radio);
					yield return 0;
					radio = Time.time - eclipseTime;
				}
				
				eclipseTime = Time.time;
				radio = 0f;
				// Time left to follow the attacker. For example, 8 - 1 - 2 - 1 gives 4 s; a
				// negative result skips the loop.
				float min = this.reliaveDelay - this.lookAttackerTime - this.lookDeadStay - this.lookDeadTime;

				while (radio < min)
				{
					Vector3 finalPos = attackerTransform.position + dstPos;
					// Same direction as -dstPos, taken from the attacker's current position.
					Quaternion finalRotation = Quaternion.LookRotation(attackerTransform.position - finalPos);
					transform.position = finalPos;
					transform.rotation = finalRotation;
					yield return 0;
					radio = Time.time - eclipseTime;
				}
			}
			else            {                
				// Without an attacker, the view holds for whatever delay remains after the ragdoll
				// phase.
				yield return new WaitForSeconds(this.reliaveDelay - this.lookDeadTime);            
			}			

			// Disabling ends the sequence, and enabling again restarts it through OnEnable.
			this.enabled = false;
		}
	}
}
