/*
 * Plays a two-stage material effect. Play starts one coroutine that fades _fadeOutX on both
 * materials from 1 to 0 over about a second, then scales the ArtWords child in from double size.
 * After that it loops, blinking _lerp on the month material and then on the daily material.
 * isPlaying stops a second start. Stop, also run on disable, halts the coroutine, restores the
 * scale, hides ArtWords and resets the shader values.
 */
using UnityEngine;
using System.Collections;

public class BigGachaEffect : MonoBehaviour
{
  public Material monthItemMaterial;
  public Material dailyItemMaterial;
  public float blinkSpeed;
  public float waitTime;

  private int fadeOutPropID;
  private int blinkPropID;
  private float blinkFactor;
  private bool isPlaying;

  private Vector3 orgArtWordsSize;
  GameObject artWords;


  public void Awake()
  {
    fadeOutPropID = Shader.PropertyToID("_fadeOutX");
    blinkPropID = Shader.PropertyToID("_lerp");

    var t = transform.FindChild("ArtWords");
    artWords = t.gameObject;
    orgArtWordsSize = artWords.transform.localScale;
    // ArtWords stays hidden until the fade ends, and its original scale is kept so Stop can undo
    // the tween.
    artWords.SetActive(false);
  }

  public void Play()
  {
    if (isPlaying || !gameObject.activeInHierarchy)
    {
      return;
    }

    isPlaying = true;
    // blinkSpeed is the length of one ramp in seconds, e.g. 0.5 gives a factor of 2, so a 0 to 1
    // ramp takes about half a second.
    blinkFactor = 1f / blinkSpeed;
    StartCoroutine(PlayEffect());
  }

  public IEnumerator PlayEffect()
  {
    float fadeFactor = 1;
    while (fadeFactor > 0)
    {
      monthItemMaterial.SetFloat(fadeOutPropID, fadeFactor);
      dailyItemMaterial.SetFloat(fadeOutPropID, fadeFactor);
      // Subtracting deltaTime makes the fade last about one second whatever the frame rate.
      fadeFactor -= Time.deltaTime;
      yield return 0;
    }
    monthItemMaterial.SetFloat(fadeOutPropID, 0f);
    dailyItemMaterial.SetFloat(fadeOutPropID, 0f);
    artWords.SetActive(true);
    TweenScale.Begin(artWords, 0.5f, orgArtWordsSize * 2, orgArtWordsSize);
    yield return new WaitForSeconds(0.5f);

    // The loop runs while the component is enabled; disabling it calls Stop through OnDisable,
    // which ends the coroutine.
    while (enabled)
    {
      fadeFactor = 0;
      while (fadeFactor < 1)
      {
        monthItemMaterial.SetFloat(blinkPropID, fadeFactor);
        fadeFactor += Time.deltaTime * blinkFactor;
        yield return 0;
      }
      yield return new WaitForSeconds(waitTime);
     
      // The previous ramp exits with fadeFactor at or just above 1, so the first value written
      // here can slightly exceed 1.
      while (fadeFactor > 0)
      {
        monthItemMaterial.SetFloat(blinkPropID, fadeFactor);
        fadeFactor -= Time.deltaTime * blinkFactor;
        yield return 0;
      }
      yield return new WaitForSeconds(waitTime);

      fadeFactor = 0;
      while (fadeFactor < 1)
      {
        dailyItemMaterial.SetFloat(blinkPropID, fadeFactor);
        fadeFactor += Time.deltaTime * blinkFactor;
        yield return 0;
      }
      yield return new WaitForSeconds(waitTime);
      
      while (fadeFactor > 0)
      {
        dailyItemMaterial.SetFloat(blinkPropID, fadeFactor);
        fadeFactor -= Time.deltaTime * blinkFactor;
        yield return 0;
      }
      yield return new WaitForSeconds(waitTime);
    }
  }

  public void OnDisable()
  {
    Stop();
  }

  public void Stop()
  {
    if (isPlaying)
    {
      isPlaying = false;
      // Stopping the coroutine can leave the shader values mid-ramp, so they are set back
      // explicitly below.
      StopAllCoroutines();
      artWords.SetActive(false);
      artWords.transform.localScale = orgArtWordsSize;
      monthItemMaterial.SetFloat(fadeOutPropID, 1);
      monthItemMaterial.SetFloat(blinkPropID, 0);
      dailyItemMaterial.SetFloat(fadeOutPropID, 1);
      dailyItemMaterial.SetFloat(blinkPropID, 0);
    }
  }
}
