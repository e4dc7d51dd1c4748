/*
 * Runs first-person warrior actions locally, without a room server. Each action is passed to the
 * offline Commander, tagged with the warrior's role id. While Status.mode is the range mode, shots
 * go to RangeCommander instead. Action, Jump and Skill are not overridden, so they stay as the
 * base class's empty methods here.
 */
using UnityEngine;
using client;
using client.data;
using com.syvanex.gclient;
using System.Collections;
using System.Collections.Generic;

public class FPSOfflineBehaviour : FPSBehaviour
{
    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets)
    {
        if (Status.mode == "RangeMode")
        {
            RangeCommander.Shoot(warrior.roleid, from, dir, targets);
        }
        else
        {
            Commander.Shoot(warrior.roleid, from, dir, targets);
        }
    }

    public override void MultiShoot(List<ShootHit> hits)
    {
        if (Status.mode == "RangeMode")
        {
            RangeCommander.MultiShoot(warrior.roleid, hits);
        }
        else
        {
            Commander.MultiShoot(warrior.roleid, hits);
        }
    }

    public override void ChangeWeapon(int roleid, int weaponpos)
    {
        PlayerData playerdata = DataPool.GetPlayerData(roleid);
        // With no player data for the role, the weapon change is dropped without notice.
        if (playerdata != null)
        {
            // The ammo count for the chosen slot is read from player data and passed along with
            // the change.
            int ammocount = playerdata.GetAmmoNum(weaponpos);
            Commander.ChangeWeapon(roleid, weaponpos, ammocount);
        }
    }
    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        Commander.ThrowGrenade(warrior.roleid, from, speed, grenadeid);
    }
    public override void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
    {
        // Grenade damage is deferred through a coroutine rather than applied inside this call.
        StartCoroutine(GrenadeExplodeTask(from, grenadeid, serial));
    }
    public override void FillBullet()
    {
        Commander.FillBullet(warrior.roleid);
    }
    public override void FillBulletStop(int times)
    {
        Commander.FillBulletStop(warrior.roleid, times);
    }

    public override void Fall(float velocityY)
    {
        Commander.Fall(warrior.roleid, velocityY);
    }

    IEnumerator GrenadeExplodeTask(Vector3 from, int grenadeid, int serial)
    {
        // yield return 0 suspends for one frame, so Commander receives the explosion on the next
        // frame.
        yield return 0;//等到第一帧再发出炸弹伤害
        Commander.ExplodeGrenade(warrior.roleid, from, grenadeid, serial);
    }
}
