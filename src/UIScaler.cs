/*
 * Pops the object each time it is enabled: it grows from a quarter to 1.5 times its Awake scale,
 * settles back to that scale, holds, shrinks to zero and deactivates.
 */
using System.Collections;
using UnityEngine;

public class UIScaler : MonoBehaviour
{
    public float timeIn = 0.2f;
    public float timeLast = 1.0f;
    public float timeOut = 0.2f;

    private Vector3 localScale;

    public void Awake()
    {
        localScale = this.transform.localScale;
    }

    protected virtual void OnEnable()
    {
        StartCoroutine(Appearing());
    }

    protected virtual IEnumerator Appearing()
    {
        TweenScale.Begin(gameObject, timeIn, localScale * 0.25f, localScale * 1.5f);
        yield return new WaitForSeconds(timeIn);
        // The settle step reuses timeIn for its duration; timeOut only governs the shrink.
        TweenScale.Begin(gameObject, timeIn, localScale);
        yield return new WaitForSeconds(timeLast);
        TweenScale.Begin(gameObject, timeOut, Vector3.zero);
        yield return new WaitForSeconds(timeOut);
        NGUITools.SetActive(gameObject, false);
    }
}
