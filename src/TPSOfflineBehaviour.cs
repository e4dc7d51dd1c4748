/*
 * Runs third-person warrior actions locally by passing each one, with the warrior's role id, to
 * the offline Commander. When the warrior's components are disabled or re-enabled, it also
 * switches navigation, movement and detail components. Jump and Fall keep the base class's empty
 * methods.
 */
using UnityEngine;
using client;
using client.data;
using com.syvanex.gclient;
using System.Collections.Generic;

public class TPSOfflineBehaviour : TPSBehaviour
{
    
    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets)
    {
        Commander.Shoot(warrior.roleid, from, dir, targets);
    }
    public override void MultiShoot(List<ShootHit> hits)
    {
        Commander.MultiShoot(warrior.roleid, hits);
    }

    public override void ChangeWeapon(int roleid, int weaponpos)
    {
        // The ammo count for the slot comes from the player's data and is passed with the change.
        int ammocount = DataPool.GetPlayerData(roleid).GetAmmoNum(weaponpos);
        Commander.ChangeWeapon(roleid, weaponpos, ammocount);
    }
    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        Commander.ThrowGrenade(warrior.roleid, from, speed, grenadeid);
    }

    public override void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
    {
        // Unlike the first-person offline path, the explosion is forwarded in the same frame.
        Commander.ExplodeGrenade(warrior.roleid, from, grenadeid, serial);
    }
    public override void FillBullet()
    {
        Commander.FillBullet(warrior.roleid);
    }
    public override void FillBulletStop(int times)
    {
        Commander.FillBulletStop(warrior.roleid, times);
    }
    public override void Skill(int skillid)
    {
        Commander.Skill(warrior.roleid, skillid);
    }
    
    public override void EnableComponents(bool enable)
    {
        if (navMeshAgent != null)
        {
            // Stop is called only on an enabled agent, halting any movement before the agent
            // itself is switched.
            if (navMeshAgent.enabled)
            {
                navMeshAgent.Stop();
            }
            navMeshAgent.enabled = enable;
        }

        warrior.enabled = enable;

        if (locomation != null)
        {
            if (enable)
            {
                locomation.enabled = true;
                // Locomotion is reset each time it is re-enabled.
                locomation.Reset();
            }
            else
            {
                locomation.enabled = false;
            }
        }
        if (lod != null)
        {
            lod.enabled = enable;
        }
    }

}
