/*
 * Flashes a full-screen overlay of color: alpha rises linearly to peak over fadeIn, falls to zero
 * over fadeOut, repeats for times cycles, and then the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class ColorTweener : MonoBehaviour
{
	public Color color;
	public float peak;
	public float fadeIn;
	public float fadeOut;
	public int times;
	
	public ColorTweener()
	{
		color = Color.red;
		peak = 0.3f;
		fadeIn = 0.5f;
		fadeOut = 0.5f;
		times = 1;
	}
	
	void Awake()
	{
		// Non-positive settings are replaced with fallbacks so that the cycle length ft is never
		// zero and the modulo below never divides by zero.
		if (peak <= 0.0f) {
			peak = 0.3f;
		}
		if (fadeIn <= 0.0f) {
			fadeIn = 0.25f;
		}
		if (fadeOut <= 0.0f) {
			fadeOut = 0.25f;
		}
		if (times <= 0) {
			times = 1;
		}
	}
	
	public void Start()
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		texture.Apply();
		
		GUITexture gui = gameObject.AddComponent<GUITexture>();
		gameObject.transform.position = new Vector3(0.5f, 0.5f, 1000);
		gameObject.guiTexture.texture = texture;
		
		gui.pixelInset = new Rect(-Screen.width / 2.0f, -Screen.height / 2.0f, Screen.width, Screen.height);
		// Passing false means the generated texture is left in place when the object is destroyed.
		StartCoroutine(DoFade(false));
	}
	
	IEnumerator DoFade(bool destroyTexture)
	{
		Vector4 c = guiTexture.color;
		c.w = 0.0f;
		guiTexture.color = c;
		
		float t = 0.0f;
		float ft = fadeIn + fadeOut;
		// With the defaults, one cycle is 0.5 + 0.5 = 1 s, so the total run lasts 1 s.
		float total = ft * times;
		
		while (t < total) {
			t += Time.deltaTime;
			// ot is t modulo the cycle length: with fadeIn and fadeOut both 0.5, t = 1.3 gives ot
			// = 0.3, which is in the rising phase, so alpha is 0.6 of peak.
			float ot = t - ft * (int)(t / ft);
			if (ot < fadeIn) {
				c.w = Mathf.Lerp(0.0f, peak, ot / fadeIn);
			} else {
				c.w = Mathf.Lerp(peak, 0.0f, (ot - fadeIn) / fadeOut);
			}
			guiTexture.color = c;
			yield return 0;
		}
		
		Destroy(gameObject);
		if (destroyTexture) {
			Destroy(guiTexture.texture);
		}
	}
}
