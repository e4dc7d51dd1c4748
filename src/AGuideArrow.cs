/*
 * Bobs the object back and forth along its forward axis around its starting local position,
 * optionally spinning it about its Y axis.
 */
using UnityEngine;

public class AGuideArrow : MonoBehaviour
{
    public float speed = 0.5f;
    public float gap = 1;
    public int rotate = 90;


    private Vector3 localPosition;
    private float time;

    private Transform cachedTrans;

    public void Awake()
    {
        // Starting at half the gap puts the oscillation at its midpoint, so the offset begins near
        // zero.
        time = gap * 0.5f;
        cachedTrans = transform;
        localPosition = cachedTrans.localPosition;

    }

	public void FixedUpdate ()
    {
        if (gameObject.activeSelf)
        {
            time += Time.deltaTime;

            // With gap 1 and speed 0.5, the PingPong term runs from -0.5 to 0.5, giving an offset
            // of ±0.25.
            cachedTrans.localPosition = localPosition - cachedTrans.forward * speed * (Mathf.PingPong(time, gap) - gap * 0.5f);

            if (rotate != 0)
            {
                // The rotate value is in degrees per second.
                cachedTrans.Rotate(0, rotate * Time.deltaTime, 0);
            }
        }
    }
}
