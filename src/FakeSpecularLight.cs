/*
 * Each frame, turns this object about its local up axis by an angle built from its parent's
 * position and from how far the parent has rotated since Start.
 */
using UnityEngine;

public class FakeSpecularLight : MonoBehaviour
{
	public float moveFactor;
	
	public float angleFactor;
	
	private Transform parent;
	
	private Quaternion startAngle;
	
	public void Awake()
	{
	}
	
	public void Start()
	{
		parent = transform.parent;
		startAngle = parent.rotation;
	}
	
	public void Update()
	{
		Vector3 pos = parent.position;
		Quaternion rot = parent.rotation;
		
		// For a parent at (1, 2, 3) with moveFactor 10, the spin is 60 degrees plus angleFactor
		// times the rotation angle in degrees.
		float m = pos.x + pos.y + pos.z;
		float a = Quaternion.Angle(startAngle, rot);

		transform.rotation = Quaternion.identity;
		transform.Rotate(Vector3.up, m*moveFactor + a*angleFactor, Space.Self);
	}
}
