/*
 * Base for components that react to a Player's damage, death and revival and carry out its
 * attacks, grenades and joining; every hook is an empty virtual for subclasses to override. On
 * first enable it subscribes to the sibling Player's events and registers itself through
 * SetBehaviour, and OnDestroy removes those subscriptions.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// 角色行为==开枪，投掷，受伤
/// </summary>
public abstract class PlayerBehaviour : MonoBehaviour
{
    private bool initialized;
    public abstract Ray AimRay { get; }

    public virtual void HandleAttack(Vector3 from, Vector3 dir, float maxDistance, int hitId)
    {
    }

    public virtual void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
    }

    public virtual void ExplodeGrenade(Vector3 from, int grenadeid)
    {
    }

    public virtual void OnKilled(int attacker)
    {
    }

    public virtual void OnReLive()
    {
    }

    public virtual void OnHeart(int attacker, int damage, Vector3 dir)
    {
    }

    public virtual void OnEnable()
    {
        // The flag keeps a disable and re-enable from subscribing the handlers a second time.
        if (!initialized)
        {
            initialized = true;
            Player player = base.GetComponent<Player>();
            if (!player)
            {
                Debug.LogError("Player Behaviour need a player component to work.");
            }
            else
            {
                player.DeadEvent += OnKilled;
                player.HeartEvent += OnHeart;
                player.ReliveEvent += OnReLive;
                // A later behaviour on the same object replaces this one as the target of Player's
                // forwarded calls.
                player.SetBehaviour(this);
            }
        }
    }

    public virtual void OnDestroy()
    {
        Player player = base.GetComponent<Player>();
        if (!player)
        {
            Debug.LogError("Player Behaviour need a player component to work.");
        }
        else
        {
            player.DeadEvent -= OnKilled;
            player.HeartEvent -= OnHeart;
            player.ReliveEvent -= OnReLive;
        }
    }

    public virtual void Join()
    {
    }
}
