/*
 * Draws a 0.1-radius sphere gizmo in MarkColor at every child's position, and draws nothing when
 * there are no children.
 */
using UnityEngine;

public class Islands : MonoBehaviour {
	
	public Color MarkColor = Color.cyan;
	public bool isRing;
	public void OnDrawGizmos() {
		if(transform.childCount > 0) {
			Transform destination = transform.GetChild(0);
			Gizmos.color = MarkColor;
				Gizmos.DrawSphere(destination.position, 0.1f);
		
			for(int i = 0; i < transform.childCount; ++i) {
				destination = transform.GetChild(i);
			Gizmos.DrawSphere(destination.position, 0.1f);
			}
		}
	}
}
