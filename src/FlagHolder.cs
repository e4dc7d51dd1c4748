/*
 * Keeps one prototype instance as a child at offset with unit scale. Changed creates or destroys
 * it, ignoring a null holder.
 */
using UnityEngine;

public class FlagHolder : MonoBehaviour
{
	public GameObject	prototype;
	public Vector3		offset;
	
	private GameObject	createObj;
	
	public FlagHolder()
	{
		offset = Vector3.back;
	}
	
	void Attach()
	{
		// Unlike a replacing attach, this does nothing while an instance already exists.
		if (createObj != null) {
			return;
		}
		if (prototype != null) {
			createObj = (GameObject) Instantiate(prototype, transform.position, transform.rotation);
			Transform p = createObj.transform;
			p.parent = transform;
			p.localPosition = offset;
			p.localScale = Vector3.one;
		}
	}
	
	void Detach()
	{
		if (createObj != null) {
			Destroy(createObj);
			createObj = null;
		}
	}
	
	public void OnDestroy()
	{
		if (createObj != null) {
			// Teardown destroys the instance at once rather than at the end of the frame.
			DestroyImmediate(createObj, true);
		}
	}
	
	public static void Changed(FlagHolder holder, bool avail)
	{
		if (holder != null) {
			if (avail) {
				holder.Attach();
			} else {
				holder.Detach();
			}
		}
	}
}
