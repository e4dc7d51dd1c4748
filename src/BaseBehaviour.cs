/*
 * Defines the shared set of actions for a warrior's behaviour component, where every action method
 * is an empty virtual that subclasses fill in. Init links the component to the Warrior on the same
 * object and subscribes its death and hurt handlers, and OnDestroy detaches them.
 */
using UnityEngine;
using com.syvanex.gclient;
using System;
using System.Collections.Generic;

public abstract class BaseBehaviour : MonoBehaviour{
    /// <summary>
    /// Guards Init so the handlers are subscribed at most once; a second subscription would make
    /// each death or hurt event run its handler twice.
    /// </summary>
    private bool initialized = false;

    public virtual void Init()
    {
        if (initialized)
            return;

        initialized = true;

        Warrior warrior = GetComponent<Warrior>();
        warrior.behaviour = this;
        warrior.DeadEvent += OnKilled;
        warrior.HurtEvent += OnHurt;
    }

    public virtual void EnableComponents(bool enable){}

    public virtual void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets) { }

    public virtual void MultiShoot(List<ShootHit> shoots){ }
    
    public virtual void ChangeWeapon(int roleid, int weaponpos){}

    public virtual void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid){ }
    public virtual void ExplodeGrenade(Vector3 from, int grenadeid, int serial) { }

    public virtual void FillBullet() { }
    public virtual void FillBulletStop(int times) { }

    public virtual void Action(int action) { }

    public virtual void Jump(Vector3 from, Vector3 speed) { }

    public virtual void Skill(int skillid) { }

    public virtual void Fall(float velocityY) { }
    
    public virtual void OnKilled(int attacker, int killtype){ }
    public virtual void OnHurt(int attacker, Vector3 dir, TargetDamage damage) { }

    public virtual void OnRelive() { }

    public virtual void OnDestroy()
    {
        // The Warrior is looked up again rather than cached, and handler removal is skipped when
        // none is present.
        Warrior warrior = GetComponent<Warrior>();
        if (warrior != null)
        {
            warrior.DeadEvent -= OnKilled;
            warrior.HurtEvent -= OnHurt;
        }
    }

}
