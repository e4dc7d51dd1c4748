/*
 * Floating message that waits delay seconds, then rises at speed units per second for rise seconds
 * and destroys its own game object. If fadeOut is set, it also fades every child widget from
 * opaque to clear on the way. Calls to Rise are ignored while a rise is in progress.
 */
using UnityEngine;
using System.Collections;

public class PopMsg : MonoBehaviour
{
    public UILabel label;
    public float delay = 0.5f;
    public float rise = 2f;
    public float speed = 64f;
    public bool fadeOut = true;
    private Transform trans;
    private UIWidget[] widgets;
    private bool rising = false;

    public void Awake()
    {
        trans = transform;
        // Widgets are collected once, so widgets added later do not fade.
        widgets = GetComponentsInChildren<UIWidget>();
    }

    public void Rise(string message)
    {
        if (rising == false)
        {
            rising = true;
            label.text = message;
            StartCoroutine(Rising());
        }
    }

    IEnumerator Rising()
    {
        yield return new WaitForSeconds(delay);
        Vector3 position = trans.localPosition;
        float timeCount = 0f;

        while (timeCount < rise)
        {
            yield return 0;

            timeCount += Time.deltaTime;
            // With rise 2 and speed 64, the message climbs about 128 units.
            position.y += speed * Time.deltaTime;
            trans.localPosition = position;

            if (fadeOut)
            {
                // Alpha falls linearly: at 0.5 s of a 2 s rise it is 0.75.
                SetAlpha(1f - timeCount / rise);
            }
        }

        // The flag is reset before the object is destroyed at the end of this frame.
        this.rising = false;
        Destroy(gameObject);
    }

    void SetAlpha(float val)
    {
        for (int i = 0, imax = widgets.Length; i < imax; ++i)
        {
            UIWidget w = widgets[i];
            Color c = w.color;
            c.a = val;
            w.color = c;
        }
    }
}
