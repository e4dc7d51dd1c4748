/*
 * On each enable, gives this renderer's material a random colour between from and to.
 */
using UnityEngine;

public class MaterialColorRandomizer : MonoBehaviour
{
	public Color from;
	public Color to;
	public bool unified;
	
	void OnEnable()
	{
		float r;
		float g;
		float b;
		float a;
		
		// Without unified, each channel is drawn on its own; with it, one value v moves all
		// channels together, so with v = 0.25, from.r 0.2 and to.r 1, r becomes 0.4.
		if (!unified) {
			r = Random.Range(from.r, to.r);
			g = Random.Range(from.g, to.g);
			b = Random.Range(from.b, to.b);
			a = Random.Range(from.a, to.a);
		} else {
			float v = Random.value;
			r = Mathf.Min(from.r, to.r) + Mathf.Abs(from.r - to.r) * v;
			g = Mathf.Min(from.g, to.g) + Mathf.Abs(from.g - to.g) * v;
			b = Mathf.Min(from.b, to.b) + Mathf.Abs(from.b - to.b) * v;
			a = Mathf.Min(from.a, to.a) + Mathf.Abs(from.a - to.a) * v;
		}
		
		// renderer.material gives this renderer its own copy of the material, so objects sharing
		// it keep their colour.
		renderer.material.color = new Color(r, g, b, a);
	}
}
