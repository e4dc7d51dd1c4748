/*
 * Keeps at most one instance of effect as a child at offset. Attach replaces any existing
 * instance, Detach destroys it, and Changed switches between the two, ignoring a null holder.
 */
using UnityEngine;

public class EffectCharger : MonoBehaviour
{
	public GameObject effect;
	public Vector3 offset;
	
	[HideInInspector]
	public bool normlized;
	
	private GameObject created;
	
	public EffectCharger()
	{
		offset = Vector3.back;
	}
	
	public void Attach()
	{
		Detach();
		if (effect != null) {
			created = (GameObject) Instantiate(effect, transform.position, transform.rotation);
			Transform p = created.transform;
			p.parent = transform;
			p.localPosition = offset;
			// Without this, the child keeps the local scale that reparenting left, which depends
			// on this object's scale.
			if (normlized) {
				p.localScale = Vector3.one;
			}
		}
	}
		
	public void Detach()
	{
		if (created != null) {
			Destroy(created);
			created = null;
		}
	}
	
	public void OnDestroy()
	{
		if (created != null) {
			// Teardown destroys the child at once rather than at the end of the frame.
			DestroyImmediate(created, true);
		}
	}
	
	/// <summary>
	/// normlized defaults to true here, so callers get unit child scale unless they ask otherwise.
	/// </summary>
	public static void Changed(EffectCharger holder, bool avail, bool normlized = true)
	{
		if (holder != null) {
			holder.normlized = normlized;
			if (avail) {
				holder.Attach();
			} else {
				holder.Detach();
			}
		}
	}
}
