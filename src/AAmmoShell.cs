/*
 * Simulates an ejected shell casing. Awake moves it onto the base roles layer and makes its
 * collider a trigger. Trigger gives the rigidbody a launch velocity and restarts a timer, and
 * FixedUpdate returns the object to Spawner once lifeTime seconds have passed.
 */
using UnityEngine;

// 弹壳轨迹
[RequireComponent(typeof(Rigidbody))]
public class AAmmoShell : MonoBehaviour
{
    public float lifeTime;
    public float forceValue;


    private bool triggered;
    private float elapse;

    public AAmmoShell()
    {
        // Default lifetime is one second.
        this.lifeTime = 1.0f;
        this.forceValue = 10.0f;
    }

    protected void Awake()
    {
        NGUITools.SetLayer(this.gameObject, ((int)PhysicsLayer.BaseRoles));
        this.collider.isTrigger = true;
    }

    protected void FixedUpdate()
    {
        if (!this.triggered)
        {
            return;
        }

        this.elapse += Time.deltaTime;
        if (this.elapse >= this.lifeTime)
        {
            // Clearing the flag before despawning keeps a reused instance idle until its next
            // Trigger.
            this.triggered = false;
            Spawner.Destroy(this.gameObject, false);
        }
    }

    public void Trigger(Vector3 up, Vector3 right)
    {
        this.triggered = true;
        this.elapse = 0.0f;
        // The up component is doubled: right (1,0,0) and up (0,1,0) give a velocity of (1,2,0).
        this.rigidbody.velocity = right + up * 2;
    }

    public void Trigger(Vector3 right)
    {
        this.triggered = true;
        this.elapse = 0.0f;
        Transform trans = this.transform;
        // This overload builds the same velocity from the object's own right and up axes.
        this.rigidbody.velocity = trans.right + trans.up * 2;
    }
}
