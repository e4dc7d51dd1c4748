/*
 * Shows a white overlay that holds at a given alpha for a set time, then fades and deactivates
 * itself. Startup must come before the object is enabled, because OnEnable starts Fading, which
 * reads those values. The blindIndex counter lets Stop or a newer run cancel an older coroutine.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UISprite))]
public class GameBlind : MonoBehaviour
{
    private UISprite sprite;
    private float blindTime;
    private float blindIntensity;
    private int blindIndex;

    public void Awake()
    {
        sprite = GetComponent<UISprite>();
    }

    public void Startup(float time, float intensity = 1f)
    {
        blindTime = time;
        blindIntensity = intensity;
    }

    public void Stop()
    {
        // Resetting the counter makes any running Fading loop see a mismatch and finish without
        // touching the object.
        blindIndex = 0;

        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    public void OnEnable()
    {
        StartCoroutine(Fading());
    }

    private IEnumerator Fading()
    {
        int index = ++blindIndex;
        Color color = Color.white;
        color.a = blindIntensity;
        sprite.color = color;

        float seconds = blindTime;
        // Hold phase: alpha stays at the intensity for blindTime seconds, counted down frame by
        // frame.
        while ( index == blindIndex && seconds > 0f )
        {
            yield return 0;
            seconds -= Time.deltaTime;
        }

        float alpha = blindIntensity;
        while (index == blindIndex)
        {
            yield return 0;
            // Fades at 5 alpha units per second, so an intensity of 1 clears in 0.2 seconds.
            alpha -= Time.deltaTime*5f;
            if (alpha < 0)
            {
                break;
            }

            color.a = alpha;
            sprite.color = color;
        }

        if ( index == blindIndex )
        {
            gameObject.SetActive(false);
            blindIndex = 0;
        }
    }
}
