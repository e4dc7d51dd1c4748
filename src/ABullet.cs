/*
 * Moves a bullet in one of two modes. In normal mode, Trigger arms it for distance / maxSpeed
 * seconds and FixedUpdate moves it forward each step, checking the segment it just covered. In fps
 * mode, one raycast places a bullet hole at once. In both modes the bullet is destroyed when it
 * hits something or runs out of time.
 */
using UnityEngine;

public class ABullet : AObject
{
    public Object bulletHole;
    public Object bulletEffect;
    public float maxSpeed = 250;
    private bool triggered;
    private float lifeTime;
    private Transform cachedTrans;

    protected override void Awake()
    {
        cachedTrans = transform;
    }

    public void FixedUpdate()
    {
        if (!triggered) 
			return;
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0)
        {
            Spawner.Destroy(gameObject);
            return;
        }
        var range = maxSpeed * Time.deltaTime;
        // The ray starts at the position before the move, so the raycast covers exactly the step
        // just taken.
        var ray = new Ray(cachedTrans.position, cachedTrans.forward);
        cachedTrans.position += range * cachedTrans.forward;
        RaycastHit hitInfo;
        if (!Physics.Raycast(ray, out hitInfo, range))
            return;
        // Only surfaces outside the hit layers get a bullet hole. The bullet is destroyed on any
        // hit.
        if (!Config.IsHitLayer(hitInfo.collider.gameObject.layer)
            && bulletHole != null)
        {
            SpawnBulletHole(hitInfo);
        }
        Spawner.Destroy(gameObject);
    }

	public void Trigger(float distance, bool fps = false)
	{
        if (fps)
        {
            if (bulletHole != null)
            {
                RaycastHit hitInfo;
                var ray = new Ray(cachedTrans.position, cachedTrans.forward);
                // A mask of 1 limits this raycast to layer 0.
                var spaceMask = 1;
                if (Physics.Raycast(ray, out hitInfo, distance, spaceMask))
                    SpawnBulletHole(hitInfo);
            }
            Spawner.Destroy(gameObject);
        }
        else
        {
            triggered = true;
            // For example, a distance of 100 at 250 units per second gives a lifetime of 0.4 s.
            lifeTime = distance / maxSpeed;
        }
	}

    private void SpawnBulletHole(RaycastHit hitInfo)
    {
        var holeObj = Spawner.Create(bulletHole);
        var holeTrans = holeObj.transform;
        // The hole is moved 0.08 off the surface along its normal and faces into the surface.
        holeTrans.position = hitInfo.point + hitInfo.normal * 0.08f;
        holeTrans.rotation = Quaternion.LookRotation(-hitInfo.normal);
        var effectObj = Spawner.Create(bulletEffect);
        var effectTrans = effectObj.transform;
        effectTrans.localPosition = hitInfo.point;
        effectTrans.localRotation = Quaternion.LookRotation(cachedTrans.forward);
    }

    public static void Warmup()
    {
        // Getting the function pointer of Trigger makes the runtime prepare that method before its
        // first real call.
        typeof(ABullet).GetMethod("Trigger").MethodHandle.GetFunctionPointer();
    }
}
