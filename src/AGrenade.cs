/*
 * A throwable grenade whose settings come from GameData and whose physics change once it is
 * thrown. Until Trigger runs, its collider is a trigger. Trigger makes the collider solid, adds a
 * wake effect and turns on DontGoThroughThings. OnCollisionEnter then either makes grenades of
 * related owners that are triggered and explosive blow up, or plays the impact sound and applies a
 * single bounce adjustment.
 */
using client;
using com.syvanex.data;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class AGrenade : AProjectile
{
    public GameObject ring;
    private DontGoThroughThings goThroughThings;
    protected int blastType; // 0:不解除，1：爆炸， 2：爆闪
    /// <summary>
    /// Set on the first bounce-handling collision, so the velocity change happens at most once per
    /// grenade.
    /// </summary>
    private bool slowDown = false;

    protected override void Awake()
    {
        if (collider != null)
            collider.isTrigger = true;

        goThroughThings = GetComponent<DontGoThroughThings>();

        if (CurrentRoom.instance.isBlackMode)
            gameObject.AddComponent<Light>().type = LightType.Point;
        // Puts the whole hierarchy on a fixed layer number.
        NGUITools.SetLayer(gameObject, 17);
    }

    public override void Configure(int id)
    {
        Grenade grenade = GameData.instance.GetGrenade(id);
        if (grenade != null)
        {
            flexibility = grenade.flexibility;

            blastTime = grenade.blastTime;
            impactRange = grenade.impactRange;
            impactTime = grenade.impactTime;
            falloff = grenade.falloff;

            takeinID = grenade.takinSound;
            blastID = grenade.blastSound;

            blastEffect = grenade.blastEffect;

            blindTime = grenade.blindTime;

            blastType = grenade.blastType;
        }

        // The mass is set after the config is copied, then base configuration runs last with the
        // values just copied.
        rigidbody.mass = 0.1f;
        base.Configure(id);
    }

    public override void Prepare()
    {
        if (ring != null)
            ring.SetActive(false);
        base.Prepare();
    }

    public override void Trigger()
    {
        TrailEffect();

        // The collider becomes solid only when thrown, so the held grenade does not collide with
        // its holder.
        if (collider != null)
            collider.isTrigger = false;
        base.Trigger();

        goThroughThings.enabled = true;
    }

    private void TrailEffect()
    {
        GameObject prefab = ACache.GetPrototype(ACache.GrenadeWake);
        // The wake is parented at the grenade's own position, so it follows the grenade in flight.
        GameObject instance = (GameObject)Object.Instantiate(prefab, transform.position, Quaternion.identity);

        Transform trans = instance.transform;
        trans.parent = transform;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Falls back to the grenade's position when Unity reports no contact points.
        Vector3 contact = collision.contacts.Length > 0 ? collision.contacts[0].point : transform.position;
        if (DataPool.IsRelated(owner.roleid))
        {
            if (triggered)
            {
                if (blastType > 0)
                {
                    if (!IsTimeOut)
                    {
                        // The blast happens at the contact point. For blastType above 0, the
                        // method returns even when timed out, so no bounce follows.
                        Explode(owner.roleid, contact);
                    }
                    return;
                }
            }
        }
        {
            Level.Instance.PlayAudio(takeinAudio, contact);

            // Every non-exploding hit plays the sound, but only the first adjusts velocity.
            if (!slowDown)
            {
                slowDown = true;
                foreach (ContactPoint cp in collision.contacts)
                {
                    Vector3 normal = cp.normal;

                    if (normal.y > 0.5f)
                    {
                        // 地面反弹
                        Vector3 velocity = rigidbody.velocity;
                        // Example: a velocity of (4, -6, 2) with flexibility 1.5 becomes (2, 3,
                        // 1). The horizontal part is halved and the vertical part is replaced.
                        velocity.y = 0;
                        rigidbody.velocity = velocity * 0.5f + Vector3.up * 2 * flexibility;
                        break;
                    }

                    // A squared horizontal part of the normal above 0.75 means it points mostly
                    // sideways. The velocity is pushed along it, and only the first matching
                    // contact is used.
                    if ((normal.x * normal.x + normal.z * normal.z) > 0.75f)
                    {
                        // 墙面反弹
                        rigidbody.velocity += normal * 3.5f;
                        break;
                    }
                }
            }
        }
    }
}
