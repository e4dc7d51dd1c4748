/*
 * Handles a first-person warrior's local state around death and respawn. Awake caches sibling
 * components, and EnableComponents switches touch movement, camera rotation, position sync and the
 * nav obstacle on or off together. On death the components are shut down and a death animation
 * plays. On relive the camera is reset, the animation is stopped and the components are turned
 * back on.
 */
using UnityEngine;
using com.syvanex.gclient;
using client;

public abstract class FPSBehaviour : BaseBehaviour
{
    protected Warrior warrior;
    protected AWeapon weapon;
    protected DeadAnimation deadAnimation;
    protected NavMeshObstacle obstacle;
    private TouchMover touchMover;
    private PosSyncherServer synchServer;
    private TouchRotator rotator;

    public Warrior AutoAim { get; protected set; }

    /// <summary>
    /// Keeps the weapon reference current; it is cleared again whenever components are disabled.
    /// </summary>
    public void WeaponSwitched(AWeapon newWeapon)
    {
        weapon = newWeapon;
    }

    public void Awake()
    {
        warrior = GetComponent<Warrior>();
        deadAnimation = GetComponent<DeadAnimation>();
        obstacle = GetComponent<NavMeshObstacle>();
        touchMover = GetComponent<TouchMover>();
        synchServer = GetComponent<PosSyncherServer>();
        rotator = GetComponentInChildren<TouchRotator>();
    }
    private void KilledTask(int attacker, int killtype)
    {
        EnableComponents(false);
        if (deadAnimation != null)
        {
            deadAnimation.Play(attacker, killtype);
        }
    }

    public override void EnableComponents(bool enable)
    {
        touchMover.enabled = enable;
        // Server position sync stays off offline even when enable is true: with enable=true and
        // Status.online false, it is left disabled.
        synchServer.enabled = enable && Status.online;
        rotator.enabled = enable;

        if(!enable)
        {
            weapon = null;
        }

        if(obstacle != null)
        {
            obstacle.enabled = enable;
        }
    }

    public override void OnHurt(int attacker, Vector3 dir, TargetDamage damage)
    {
        if(damage.hpdamage > 0)
        {
        }
    }

    public override void OnKilled(int attacker, int killtype)
    {
        // Components are disabled and the death animation is started before warrior.Die is called,
        // and the field of view returns to 45 afterwards.
        warrior.PlayDieAudio();
        KilledTask(attacker, killtype);
        warrior.Die();
        if(Camera.main != null)
        {
            Camera.main.fieldOfView = 45;
        }
    }
    
    public override void OnRelive()
    {
        if(Camera.main != null)
        {
            Camera.main.fieldOfView = 45;
            Camera.main.GetComponent<TouchRotator>().ResetRotation();
        }
        if(deadAnimation != null)
        {
            deadAnimation.Stop();
        }
        EnableComponents(true);
    }
}
