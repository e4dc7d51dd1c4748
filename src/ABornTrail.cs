/*
 * Trigger places the object at a world point and raises it 1.7 local units. FixedUpdate then
 * lowers it by the same 1.7 over 0.75 s, so the trail draws a drop onto that point, and stops
 * after 0.75 s.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class ABornTrail : MonoBehaviour
{
    private Vector3 localPosition;
    public float trailTime;
    public bool triggered;
    private Transform cachedTrans;

    public void Awake()
    {
        cachedTrans = transform;
    }

    protected void FixedUpdate()
    {
        if (!triggered)
            return;
        localPosition = cachedTrans.localPosition;
        // Moves at 1.7 / 0.75, about 2.27 units per second, so the total drop matches the lift
        // applied in Trigger.
        localPosition.y -= Time.deltaTime * 1.7f / 0.75f;
        cachedTrans.localPosition = localPosition;
        trailTime += Time.deltaTime;
        if (!(trailTime >= 0.75f)) 
			return;
        triggered = false;
    }

	public void Trigger(Vector3 from)
	{
		cachedTrans.position = from;
		// Converts to local space so that the 1.7 lift is applied along the parent's y axis.
		from = cachedTrans.localPosition;
        from.y += 1.7f;
		cachedTrans.localPosition = from;
		trailTime = 0f;
		triggered = true;
	}
}
