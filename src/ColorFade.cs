/*
 * Shows a full-screen overlay of color that fades in, holds, fades out and is then destroyed.
 * Start builds the overlay from a one-pixel texture and runs DoFade, which takes its timing from
 * the fields set in the constructor.
 */
using UnityEngine;
using System.Collections;

public class ColorFade : MonoBehaviour
{
	public Color color;
	public float fadeTime;
	public float fadeAlpha;
	public float fadeInTime;
	public float fadeOutTime;
	
	public ColorFade()
	{
		fadeTime = 1.0f;
		fadeAlpha = 0.5f;
		fadeInTime = 0.2f;
		fadeOutTime = 0.5f;
	}
	
	public void Start()
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		texture.Apply();
		
		GUITexture gui = gameObject.AddComponent<GUITexture>();
		// In viewport units 0.5, 0.5 is the screen centre, and the inset below is offset by half
		// the screen size so the overlay covers the whole screen.
		gameObject.transform.position = new Vector3(0.5f, 0.5f, 1000);
		gameObject.guiTexture.texture = texture;
		StartCoroutine(DoFade(true));
		gui.pixelInset = new Rect(-Screen.width / 2.0f, -Screen.height / 2.0f, Screen.width, Screen.height);
	}
	
	IEnumerator DoFade(bool destroyTexture)
	{
		Vector4 c = guiTexture.color;
		c.w = 0.0f;
		guiTexture.color = c;
		
		// Time.deltaTime can push t past fadeInTime, but Lerp clamps f at 1, so alpha never
		// exceeds fadeAlpha.
		for (float t = 0.0f; t < fadeInTime; ) {
			t += Time.deltaTime;
			float f = t / fadeInTime;
			// Squaring f eases the fade in: halfway through (f = 0.5), alpha with the default
			// fadeAlpha 0.5 is 0.125.
			c.w = Mathf.Lerp(0.0f, fadeAlpha, f * f);
			guiTexture.color = c;
			yield return 0;
		}
		
		// The hold time is whatever is left: with the defaults 1.0 - 0.2 - 0.5 = 0.3 s at full
		// fadeAlpha, and there is no hold if the fades alone exceed fadeTime.
		float r = fadeTime - fadeInTime - fadeOutTime;
		if (r > 0.0f) {
			c.w = fadeAlpha;
			guiTexture.color = c;
			yield return new WaitForSeconds(r);
		}
		for (float s = 0.0f; s < fadeOutTime; ) {
			s += Time.deltaTime;
			c.w = Mathf.Lerp(fadeAlpha, 0.0f, s / fadeOutTime);
			guiTexture.color = c;
			yield return 0;
		}
		// Start passes true, so the generated texture is freed together with the object.
		if (destroyTexture) {
			Destroy(gameObject);
			Destroy(guiTexture.texture);
		}
	}
}
