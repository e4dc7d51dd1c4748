/*
 * Flashes a UITexture by fading in to FadeAlpha, holding, fading out, then deactivating the
 * object. Each Play starts a new coroutine tagged with an incremented fadeIndex, and an older run
 * sees the index change and stops touching alpha, so overlapping plays restart the flash instead
 * of competing.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UITexture))]
public class TextureFader : MonoBehaviour
{
    private UITexture texture;

    public float FadeInTime = 0.2f;
    public float FadeOutTime = 0.3f;
    public float FadeDelayTime = 0.3f;
    public float FadeAlpha = 0.5f;
    private int fadeIndex = 1;

    public void Awake()
    {
        this.texture = this.GetComponent<UITexture>();
        // Starts invisible until Play runs.
        this.texture.alpha = 0f;
    }

    public void Play()
    {
        if (!gameObject.activeInHierarchy)
        {
            NGUITools.SetActive(gameObject, true);
        }
        StartCoroutine(Fading());
    }

    IEnumerator Fading()
    {
        // Taking the new index here is what cancels any earlier fade still running.
        int i = ++this.fadeIndex;
        texture.alpha = 0f;
        float time = 0f;
        while (i == this.fadeIndex && time < this.FadeInTime)
        {
            // Linear ramp: with FadeAlpha 0.5 and FadeInTime 0.2, alpha is 0.25 at 0.1 s.
            texture.alpha = this.FadeAlpha * time / this.FadeInTime;
            yield return 0;
            time += Time.deltaTime;
        }
        if (i == this.fadeIndex)
        {
            texture.alpha = this.FadeAlpha;
            yield return new WaitForSeconds(this.FadeDelayTime);
            time = 0f;
            while (i == this.fadeIndex && time < this.FadeOutTime)
            {
                texture.alpha = this.FadeAlpha * (1f - time / this.FadeOutTime);
                yield return 0;
                time += Time.deltaTime;
            }
            // Deactivates only if no newer Play took over during the fade-out.
            if (i == this.fadeIndex)
            {
                texture.alpha = 0f;
                NGUITools.SetActive(this.gameObject, false);
            }
        }
    }
}
