/*
 * Flashes a blood texture each time its object is enabled. Alpha ramps to 0.5 over 0.2 seconds,
 * holds for 0.3 seconds and fades out over 0.5 seconds, then the object deactivates itself.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class GameBlood : MonoBehaviour
{
	private const float FadingIn = 0.2f;
	private const float Result = 0.5f;
	private const float Duration = 0.3f;
	private const float FadingOut = 0.5f;

	private UITexture texture;

	public void Awake()
	{
		texture = GetComponent<UITexture>();
		texture.alpha = 0f;
	}

	public void OnEnable()
	{
		StartCoroutine(Fading());
	}

	private IEnumerator Fading()
	{
		texture.alpha = 0f;
		for (float elapsed = 0f; elapsed < FadingIn; elapsed += Time.deltaTime)
		{
			// The ramp is linear, so at 0.1 seconds alpha is 0.25.
			texture.alpha = Result * elapsed / FadingIn;
			yield return 0;
		}
		texture.alpha = Result;
		yield return new WaitForSeconds(Duration);
		for (float elapsed = 0f; elapsed < FadingOut; elapsed += Time.deltaTime)
		{
			texture.alpha = Result * (1 - elapsed / FadingOut);
			yield return 0;
		}
		texture.alpha = 0f;
		NGUITools.SetActive(gameObject, false);
	}
}
