/*
 * On enable, spawns effectObj as a child of effectPos, or of this object when effectPos is unset,
 * and destroys it when this object itself is deactivated.
 */
using UnityEngine;

public class EffectHolder : MonoBehaviour
{
	public GameObject effectPos;
	public GameObject effectObj;
	public Vector3 offset;
	public bool normlized;
	
	GameObject instance;

	public EffectHolder()
	{
		offset = Vector3.back;
	}

	public void OnEnable()
	{
		if(effectPos==null)
			effectPos = gameObject;
		Attach(effectPos.transform,effectObj);
	}

	public void OnDisable()
	{
		// activeSelf is false only when this object itself was deactivated. If only the component
		// or a parent was disabled, the instance stays, and the next enable replaces it.
		if (!gameObject.activeSelf) {
			// Desactivated
			Detach ();
		}
	}

	void Attach(Transform dest, GameObject effect)
	{
		Detach();
		if (effect != null) {
			instance = (GameObject) Instantiate(effect, dest.position, dest.rotation);
			instance.transform.parent = dest;
			instance.transform.localPosition = offset;
			// The scale is 1 in every axis when normlized is set, and 360 otherwise.
			instance.transform.localScale = Vector3.one*(normlized?1:360);
		}
	}
		
	void Detach()
	{
		if (instance != null) {
			Destroy(instance);
			instance = null;
		}
	}
}
