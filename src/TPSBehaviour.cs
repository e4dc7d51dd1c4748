/*
 * Drives a third-person warrior's animation and death handling from game events. Start subscribes
 * to movement changes to switch between idle, walk and run animations, and OnHurt picks a hit
 * animation. OnKilled runs a coroutine that plays the death sequence and disables components
 * through the subclass's EnableComponents. The ShootAt family hands attack data to the warrior's
 * current weapon.
 */
using UnityEngine;
using client;
using client.data;
using com.syvanex.gclient;
using System;
using System.Collections;
using System.Collections.Generic;

public abstract class TPSBehaviour : BaseBehaviour
{
    /// <summary>
    /// Action codes handled by Action; any other code leaves the animation unchanged.
    /// </summary>
    private const int ActionCrouch = 2;
    private const int ActionStandUp = 3;

    protected AnimationAct animationAct;

    protected Ray curAimeRay;

    protected Warrior warrior;
    protected NavMeshAgent navMeshAgent;

    protected PosSyncherServer posSyncherServer;
    protected PosSyncClient posSyncherClient;

    protected Locomation locomation;
    protected Lod lod;

    public void Awake()
    {
        warrior = GetComponent<Warrior>();
        animationAct = GetComponent<AnimationAct>();
        navMeshAgent = GetComponent<NavMeshAgent>();
        posSyncherClient = GetComponent<PosSyncClient>();
        posSyncherServer = GetComponent<PosSyncherServer>();
        locomation = GetComponent<Locomation>();
        lod = GetComponent<Lod>();
    }

    public void Start()
    {
        curAimeRay = new Ray(Vector3.zero, Vector3.forward);
        warrior.MoveChangeEvent += OnMoveChanged;
    }

    /// <summary>
    /// Any action other than Idle, Walk or Run falls back to the idle animation.
    /// </summary>
    private void OnMoveChanged(EAction action)
    {
        switch (action)
        {
            case EAction.Idle:
                animationAct.EnterIdle();
                break;
            case EAction.Walk:
                animationAct.EnterWalk();
                break;
            case EAction.Run:
                animationAct.EnterRun();
                break;
            default:
                animationAct.EnterIdle();
                break;
        }
    }

    public override void OnHurt(int attacker, Vector3 dir, TargetDamage damage)
    {
        if(warrior.isZombie)
        {
            // Zombies get a directional hit. With dir equal to forward, the dot is 1 > 0, so HitBR
            // plays. With dir equal to right, the dot is -1, so HitFL plays; a dir along
            // right+forward gives 0 and also plays HitFL.
            if(Vector3.Dot(dir, -warrior.trans.right + warrior.trans.forward) > 0)
            {
                animationAct.HitBR();
            }
            else
            {
                animationAct.HitFL();
            }
        }
        else
        {
            animationAct.Hit();
        }
    }

    public override void OnKilled(int attacker, int killtype)
    {
        StartCoroutine(DeadTask(attacker, killtype));

    }

    IEnumerator DeadTask(int attacker, int killtype)
    {
        // When HitBeforeDie is set, the hit animation plays for 0.25 seconds before the death
        // audio and death animation start.
        if(warrior.HitBeforeDie)
        {
            animationAct.Hit();
            yield return new WaitForSeconds(0.25f);
        }
        warrior.PlayDieAudio();
        KilledTask(attacker, killtype);
        warrior.Die();
    }


    public override void Action(int action)
    {
        switch(action)
        {
            case ActionStandUp:
                animationAct.CrouchUp(-1);
                break;
            case ActionCrouch:
                animationAct.CrouchDown(-1);
                break;
        }
    }

    public void ShootAt(ShootDamage shoot)
    {
        Attack(shoot);
    }

    public void MultiShootAt(List<ShootDamage> shoots)
    {
        Attack(shoots);
    }

    public void ThrowGrenadeAt(ScGrenadeThrow grenade)
    {
        Attack(grenade);
    }

    public void ExplodeGrenadeAt(ScGrenadeExplode grenade)
    {
        Attack(grenade);
    }


    /// <summary>
    /// Each attack type reaches the warrior's weapon at call time as an untyped object; with no
    /// weapon equipped, the data is ignored.
    /// </summary>
    private void Attack(object data)
    {
        AWeapon weapon = warrior.weapon;
        if (weapon != null)
        {
            weapon.Attack(data);
        }
    }

    private void KilledTask(int attacker, int killtype)
    {
        EnableComponents(false);
        // The death animation is looked up on each death instead of being cached in Awake.
        DeadAnimation deadAnimation = GetComponent<DeadAnimation>();
        if (deadAnimation != null)
        {
            deadAnimation.Play(attacker, killtype);
        }
    }
}
