using UnityEngine;
using com.syvanex.gclient;


/// <summary>
/// Visual bullet that travels along its forward axis and destroys itself on its first sphere-cast
/// hit or once lifeTime has passed.
/// </summary>
public class Bullet : MonoBehaviour {

    // Bullet View Prefab
    // Will instantiate at impact point
    public GameObject bulletHole;

    // Time to live
    public float lifeTime;
    public float maxSpeed;
    public int id;
    public GameObject splashBlood;

    private Vector3 speed;

    private float bornTime;
  
  
	// Use this for initialization
	void Start () {
	    speed = transform.forward * maxSpeed;
	    bornTime = Time.time;
	}
	
	// Update is called once per frame

	void Update () {
	    if (Time.time - bornTime > lifeTime)
	    {
	        Destroy(gameObject);
	        return;
	    }
        Ray shootRay = new Ray(transform.position, transform.forward);
    
        RaycastHit hit;
        // The cast reaches exactly as far as this frame's move, so a hit means the bullet would
        // reach that surface before the next frame.
        if (!Physics.SphereCast(shootRay, DebugPannel.BulletSize,out hit,  maxSpeed * Time.deltaTime))
        {
            gameObject.transform.position = gameObject.transform.position + speed * Time.deltaTime;
            return;
        }
        



        // Collide with target
        GameObject hitObject = hit.collider.gameObject;
        // Layer 8 holds characters; they get blood, any other collider gets a bullet hole.
        if (hitObject.layer != 8)
        {
            // Collide with scene object
            if (bulletHole != null)
            {
                // The hole prefab's up axis is turned to the surface normal so it lies flat on the
                // hit surface.
                Instantiate(bulletHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
            }
        }
        else
        {
            // Hit character
            if (splashBlood != null)
            {
                GameObject go = (GameObject)Instantiate(splashBlood, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                // Emits one particle by hand because the spawned emitter is not relied on to emit
                // by itself.
                go.particleEmitter.Emit(1);
            }
        }
        // Destroy bullet object
        Destroy(gameObject);
        
	}

}
