/*
 * Holds a character's life, movement speed, climbing state and weapon lookup, and turns changes in
 * them into events. Setting Speed raises RunningStateChangeEvent and starts or stops the step
 * sound. Heart and Relive raise HeartEvent, DeadEvent and ReliveEvent for subscribers such as the
 * animator and the registered PlayerBehaviour. Attack, grenade and join calls are forwarded to
 * that behaviour, so SetBehaviour must have run before them.
 */
using System;
using System.Linq;
using UnityEngine;

public class Player : MonoBehaviour
{
    private Vector3 climbSpeed = Vector3.zero;
    /// <summary>
    /// None means not climbing; any other value makes IsClimbing true and makes Speed return
    /// climbSpeed.
    /// </summary>
    private ClimbTrigger.ClimbType climbType;
    /// <summary>
    /// Set to maxLife in Start and Relive and to zero by a lethal Heart call; Heart does nothing
    /// while this is zero or less.
    /// </summary>
    private int curLife;
    private bool isRunning;
    public enum BattleSideType
    {
        Defender,
        Attacker
    }
    public BattleSideType BattleSide { get; set; }
    public bool IsAttacking { get; set; }
    public bool IsRemote { get; set; }
    public bool IsAI { get; set; }
    
    public int maxLife;
    public float maxSpeedScal;
    private NavMeshAgent navMeshAgent;
    private PlayerBehaviour playerBehaviour;
    [HideInInspector]
    public int roleId;
    private Vector3 speed;
    public AudioClip stepSound;
    private WeaponManager weaponManager;

    public Vector3 Speed
    {
        get
        {
            if (this.IsClimbing)
            {
                return this.climbSpeed;
            }
            // AI and remote players are moved by the NavMeshAgent, so their speed is the agent's
            // velocity rather than the value stored by the setter.
            if (this.IsAI || this.IsRemote)
            {
                return this.navMeshAgent.velocity;
            }
            return this.speed;
        }
        set
        {
            this.speed = value;
            // Running means a squared length above 0.5, a speed above about 0.71; for example
            // (0.6, 0, 0.6) gives 0.72 and counts as running. The event and the sound change only
            // when this flag flips, not on every assignment.
            bool flag = value.sqrMagnitude > 0.5f;
            if (flag != this.isRunning)
            {
                this.isRunning = flag;
                if (this.RunningStateChangeEvent != null)
                {
                    this.RunningStateChangeEvent(this.isRunning);
                }
                if (this.isRunning)
                {
                    base.audio.clip = this.stepSound;
                    base.audio.loop = true;
                    base.audio.Play();
                }
                else
                {
                    base.audio.Stop();
                }
            }
        }
    }

    public bool IsMainPlayer
    {
        get
        {
            return this.roleId == UserManager.GetUserId();
        }
    }

    public WeaponManager WeaponManager
    {
        get
        {
            return this.weaponManager;
        }
    }

    public bool IsRunning { get { return this.isRunning; } }
    public Vector3 AimedPosition
    {
        get
        {
            return this.transform.position + (Vector3.up * 1f);
        }
    }

    public bool IsClimbing
    {
        get
        {
            return this.climbType != ClimbTrigger.ClimbType.None;
        }
    }

    public void SetBehaviour(PlayerBehaviour behaviour)
    {
        this.playerBehaviour = behaviour;
    }

    public void Start()
    {
        this.isRunning = false;
        // Sends the initial not-running state so that subscribers which hooked the event in Awake,
        // such as PlayerAnimator, start from Idle.
        if (this.RunningStateChangeEvent != null)
        {
            this.RunningStateChangeEvent(false);
        }
        this.curLife = this.maxLife;
        // The main player's WeaponManager is searched for in child objects; other players must
        // carry it on this object.
        this.weaponManager = (!this.IsMainPlayer ? base.GetComponent<WeaponManager>() : base.GetComponentInChildren<WeaponManager>());
    }

    public void Heart(int shooter, Vector3 dir, int damage = 0x7fffffff)
    {
        if (this.curLife > 0)
        {
            dir.Normalize();
            // The default damage of int.MaxValue marks a lethal hit: Heart(3, dir) zeroes life,
            // raises DeadEvent(3) and disables the collider, while Heart(3, dir, 20) raises
            // HeartEvent(3, 20, dir) with the normalized direction and leaves curLife unchanged
            // here.
            if (damage == 0x7fffffff)
            {
                this.curLife = 0;
                if (this.DeadEvent != null)
                {
                    this.DeadEvent(shooter);
                }
                base.collider.enabled = false;
                if (base.rigidbody != null)
                {
                    base.rigidbody.isKinematic = true;
                }
            }
            else if (this.HeartEvent != null)
            {
                this.HeartEvent(shooter, damage, dir);
            }
        }
    }

    public bool IsAlive()
    {
        return (this.curLife > 0);
    }

    public void Relive()
    {
        base.collider.enabled = true;
        this.curLife = this.maxLife;
        if (this.ReliveEvent != null)
        {
            this.ReliveEvent();
        }
    }

    public void HandleAttack(Vector3 location, Vector3 dir, float maxDistance, int hitId)
    {
        this.playerBehaviour.HandleAttack(location, dir, maxDistance, hitId);
    }

    public void ThrowGrenade(Vector3 from, Vector3 speed, int para)
    {
        this.playerBehaviour.ThrowGrenade(from, speed, para);
    }

    public void ExplodeGrenade(Vector3 from, int para)
    {
        this.playerBehaviour.ExplodeGrenade(from, para);
    }

    public void Join()
    {
        this.playerBehaviour.Join();
    }

    public void Awake()
    {
        navMeshAgent = GetComponent<NavMeshAgent>();
    }

    
    public void Update()
    {
        if (this.IsClimbing)
        {
            // While climbing, the transform is moved directly by climbSpeed per second in its
            // local space, since SetClimb turns the NavMeshAgent off.
            this.transform.Translate(climbSpeed * Time.deltaTime);
        }

        maxSpeedScal = DebugPannel.SpeedVal;
        if (navMeshAgent != null)
        {
            navMeshAgent.speed = DebugPannel.SpeedVal;
        }
    }

    public void SetClimb(ClimbTrigger.ClimbType type, Vector3 speed)
    {
        this.climbType = type;
        this.climbSpeed = speed;
        if (navMeshAgent != null)
        {
            // Passing ClimbType.None re-enables the agent.
            navMeshAgent.enabled = !IsClimbing;
        }
    }

    public event Action<bool> RunningStateChangeEvent;

    public event Action<int, int, Vector3> HeartEvent;

    public event Action<int> DeadEvent;

    public event Action ReliveEvent;
}
