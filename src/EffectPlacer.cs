/*
 * Places one instance of effect at dest with an identity local transform. The bool overload of
 * Changed shows or removes it, and the float overload spawns it to be destroyed after time
 * seconds.
 */
using UnityEngine;

public class EffectPlacer : MonoBehaviour
{
	public GameObject effect;
	
	private GameObject created;
	
	void Attach(Transform dest, float time = 0.0f)
	{
		Detach();
		if (effect != null) {
			created = (GameObject) Instantiate(effect, dest.position, dest.rotation);
			created.transform.parent = dest;
			created.transform.localPosition = Vector3.zero;
			created.transform.localScale = Vector3.one;
			created.transform.localRotation = Quaternion.identity;
			// A time of zero or less keeps the instance until Detach or the next Attach; any
			// earlier instance is still destroyed by that next Attach.
			if (time > 0.0f) {
				Destroy(created, time);
			}
		}
	}

	void Detach()
	{
		if (created != null) {
			Destroy(created);
			created = null;
		}
	}
	
	public static void Changed(EffectPlacer holder, Transform dest, bool visible)
	{
		if (holder != null) {
			if (visible) {
				holder.Attach(dest);
			} else {
				holder.Detach();
			}
		}
	}

	public static void Changed(EffectPlacer holder, Transform dest, float time)
	{
		if (holder != null) {
			holder.Attach(dest, time);
		}
	}
}
