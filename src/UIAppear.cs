/*
 * Slides the object vertically into view, holds it, slides it back out and deactivates it, each
 * time it is enabled. The yFrom and yTo offsets are relative to the local position captured in
 * Awake, so repeated runs start from the same base.
 */
using System.Collections;
using UnityEngine;

public class UIAppear : MonoBehaviour
{
    public float inTime = 0.1f;
    public float lastTime = 0.85f;
    public float outTime = 0.05f;
    public float yFrom = 400;
    public float yTo = 0;
    private Vector3 LocalPosition;

    protected void Awake()
    {
        LocalPosition = this.transform.localPosition;
    }

    protected virtual void OnEnable()
    {
        StartCoroutine(Appearing());
    }

    protected virtual IEnumerator Appearing()
    {
        float ptime = 0;
        Vector3 local = LocalPosition;
        float y = local.y;
        local.y = y + this.yFrom;
        transform.localPosition = local;
        // A zero or negative inTime skips the slide and snaps straight to yTo.
        if (inTime > 0)
        {
            while (ptime < inTime)
            {
                float t = ptime / inTime;
                // Example: base y 0, yFrom 400, yTo 0, inTime 0.1; at 0.05 s y is 200.
                local.y = y + Mathf.Lerp(yFrom, yTo, t);
                transform.localPosition = local;
                yield return 0;
                ptime += Time.deltaTime;
            }
        }
        // Snaps to the end point, since the loop stops on the last frame before inTime is reached.
        local.y = y + yTo;
        transform.localPosition = local;
        yield return new WaitForSeconds(lastTime);
        if (outTime > 0)
        {
            ptime = 0;
            while (ptime < outTime)
            {
                float t = ptime / outTime;
                local.y = y + Mathf.Lerp(yTo, yFrom, t);
                transform.localPosition = local;
                yield return 0;
                ptime += Time.deltaTime;
            }
        }
        // Ends at the start offset so the next enable begins from the same place, then hides the
        // object.
        local.y = y + yFrom;
        transform.localPosition = local;
        NGUITools.SetActive(gameObject, false);
    }
}
