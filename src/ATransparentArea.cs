/*
 * Base for trigger volumes. Awake moves the object to layer 2, makes its collider a trigger and
 * gives it a frozen kinematic rigidbody, which lets Unity send trigger callbacks; GetActivator
 * picks the living warrior that touched it.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ATransparentArea : MonoBehaviour
{
	protected virtual void Awake()
	{
		NGUITools.SetLayer(gameObject, 2);
		collider.isTrigger = true;
		if( rigidbody == null ) 
			gameObject.AddComponent<Rigidbody>();
		if( rigidbody != null )
		{
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		}
	}
	
	public virtual void OnTriggerEnter(Collider c)
	{
		
	}
	
	public virtual void OnTriggerExit(Collider c)
	{
		
	}
	
	/// <summary>
	/// With limitFP, only a user warrior on the collider's own object counts; otherwise the warrior
	/// may sit on the object or on any ancestor.
	/// </summary>
	protected Warrior GetActivator(Collider c, bool limitFP=true)
	{
		if (limitFP)
		{
			var warrior = c.gameObject.GetComponent<Warrior>();
			return warrior != null && warrior.alive && warrior.isUser ? warrior : null;
		}
		var w = NGUITools.FindInParents<Warrior>(c.gameObject);
		return w != null && w.alive ? w : null;
	}
}
