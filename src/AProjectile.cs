/*
 * Base behaviour for a timed projectile. Configure stores the id and loads the takein and blast
 * audio, Start caches the transform, and Trigger arms a fuse. Each physics step FixedUpdate checks
 * the fuse and calls Explode, which may report the blast through the owner; Present then plays
 * audio and effects, and Dispose clears the cached transform. Because Dispose nulls cachedTrans, a
 * second Explode neither reports nor presents again.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AProjectile : AObject
{
    protected float flexibility;
    protected float blastTime;
    protected float impactRange;
    protected float impactTime;
    protected float falloff;

    protected int blastEffect;
    protected int blindTime;
    protected int trailEffect;

    protected int takeinID;
    protected int blastID;
    protected AudioArg takeinAudio;
    protected AudioArg blastAudio;

    [HideInInspector]
    public int serial;
    [HideInInspector]
    public Warrior owner;

    protected bool triggered;
    private float triggerTime;

    protected AProjectile()
    {
        flexibility = 1;
        blastTime = 2;
        impactRange = 8;
        impactTime = 1;
        falloff = 0.5f;

        blastEffect = 1;
        trailEffect = -1;
        serial = -1;

        // MaxValue keeps IsTimeOut false until Trigger sets a real time.
        triggerTime = float.MaxValue;
    }

    public Transform cachedTrans { get; private set; }

    public void Start()
    {
        cachedTrans = transform;
    }

    public virtual void FixedUpdate()
    {
        if (IsTimeOut)
        {
            // Cleared before exploding so the next step does not explode again; owner must be set
            // by now, since its roleid is read.
            triggered = false;
            Explode(owner.roleid, transform.position);
        }
    }

    public virtual void Explode(int roleid, Vector3 pos)
    {
        var related = client.DataPool.IsRelated(roleid);
        // The blast is reported only for related roles, for projectiles given a serial, and for
        // ones not yet disposed.
        if (related && serial != -1 && cachedTrans != null )
        {
            owner.ExplodeGrenade(pos, id, serial);
        }
        Present(pos);
    }

    public virtual void Configure(int id)
    {
        this.id = id;

        takeinAudio = AudioTools.FromAudio(takeinID);
        blastAudio = AudioTools.FromAudio(blastID);
    }

    public virtual void Prepare()
    {
        
    }

    public virtual void Trigger()
    {
        triggered = true;
        // Example: with blastTime 2 and a trigger at 10 s, the user's own projectile fires at the
        // first step at or after 12 s, and anyone else's at 17 s.
        triggerTime = Time.time + blastTime + (isUser ? 0 : 5);
    }
    
    protected bool isUser
    {
		get { return owner != null && owner.isUser; }
    }

    protected bool IsTimeOut
    {
        get { return triggered && Time.time >= triggerTime; }
    }

    protected virtual void Present(Vector3 pos)
    {
        if (cachedTrans != null)
        {
            Level.Instance.PlayAudio(blastAudio, pos, 1f, true);
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                PresentEffects(pos);
            }
            
            Dispose();
        }
    }

    public virtual void Dispose()
    {
        StopAllCoroutines();
        triggered = false;
        cachedTrans = null;
        ProjectileLogger.Remove(this);
    }

    protected void PresentEffects(Vector3 pos)
    {
        string fightEffect = EffectConfigs.Instance.GetFightEffect(blastEffect);
        GameObject prototype = ACache.GetPrototype(fightEffect);
        if (prototype != null)
            Instantiate(prototype, pos, Quaternion.identity);
    }
}
