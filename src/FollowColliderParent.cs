/*
 * Runs in edit mode and in play, and each frame moves this object to the parent's position plus
 * its BoxCollider center, scales it to the collider size, and colors cubMaterial by layer.
 */
using UnityEngine;
[ExecuteInEditMode]
public class FollowColliderParent : MonoBehaviour {
	
	[HideInInspector]
	public Material cubMaterial;
	
	[ExecuteInEditMode]
	public void Update () {
		Transform parent=transform.parent;
		transform.position=parent.position+parent.GetComponent<BoxCollider>().center;
		transform.localScale=((BoxCollider)parent.collider).size;
		if(gameObject.layer==20){
			cubMaterial.color=Color.green;
		}else if(gameObject.layer==2){
			cubMaterial.color=Color.yellow;
		}else
			cubMaterial.color=Color.white;
	}
}
