/*
 * Flies a tracer from a start point toward an end point at 200 units per second. Trigger places
 * it, aims it and normalises the direction, and FixedUpdate moves it until its time runs out, then
 * returns it to Spawner.
 */
using UnityEngine;

// 子弹射击时拖尾
[RequireComponent(typeof(TrailRenderer))]
public class AAmmoTrail : MonoBehaviour
{
    private Vector3 dir;
    private float trailTime;
    private bool triggered;

    private Transform cachedtrans;

    public void Awake()
    {
        this.cachedtrans = this.transform;
    }

    protected void FixedUpdate()
    {
        if (!this.triggered)
        {
            return;
        }

        this.trailTime -= Time.deltaTime;
        if (this.trailTime < 0.0)
        {
            this.triggered = false;
            Spawner.Destroy(this.gameObject, false);
        }
        else
        {
            this.cachedtrans.position += 200 * this.dir * Time.deltaTime;
        }
    }

    public void Trigger(Vector3 f, Vector3 e)
    {
        this.dir = e - f;

        this.cachedtrans.position = f;

        this.cachedtrans.rotation = Quaternion.LookRotation(this.dir);
        float distance = this.dir.magnitude;

        // After this division, dir is a unit vector, so the move in FixedUpdate is exactly 200
        // units per second.
        this.dir /= distance;

        // Travel time is distance/200 plus 0.1, capped at 0.5: 25 units gives 0.225 seconds, while
        // 100 units would give 0.6 and is capped.
        this.trailTime = Mathf.Min(0.5f, distance / 200 + 0.1f);
        this.triggered = true;
    }
}
