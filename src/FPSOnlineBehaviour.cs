/*
 * Sends each first-person warrior action to the room server as one message carrying the warrior's
 * role id. Positions and velocities are converted through BeanConverter first. Nothing is applied
 * locally; every override only builds and sends a message.
 */
using UnityEngine;
using com.syvanex.gclient;
using System;
using System.Collections.Generic;

public class FPSOnlineBehaviour : FPSBehaviour {
    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets)
    {
        // The direction goes through toDirBean while positions use toBean. The single shot is
        // wrapped in a ShootHit, the same type that CsMultiShoot carries in its list.
        RoomServer.Instance.Send(new CsShoot(warrior.roleid, new ShootHit(BeanConverter.toBean(from), BeanConverter.toDirBean(dir),targets)));
    }

    public override void MultiShoot(List<ShootHit> shoots)
    {
        RoomServer.Instance.Send(new CsMultiShoot(warrior.roleid, shoots));
    }

    public override void ChangeWeapon(int roleid, int weaponpos)
    {
        // Uses the roleid argument rather than the warrior's own id, and sends -1 where the
        // offline path passes an ammo count read from player data.
        RoomServer.Instance.Send(new WeaponChange(roleid, weaponpos, -1));
    }

    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        RoomServer.Instance.Send(new CsGrenadeThrow(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed), grenadeid));
    }

    public override void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
    {
        RoomServer.Instance.Send(new CsGrenadeExplode(warrior.roleid, BeanConverter.toBean(from), grenadeid, serial));
    }
    public override void FillBullet()
    {
        RoomServer.Instance.Send(new CsFillBullet(warrior.roleid));
    }
    public override void FillBulletStop(int times)
    {
        RoomServer.Instance.Send(new CsFillBulletStop(warrior.roleid, times));
    }

    public override void Action(int action)
    {
        RoomServer.Instance.Send(new CsAction(warrior.roleid, action));
    }

    public override void Jump(Vector3 from, Vector3 speed)
    {
        RoomServer.Instance.Send(new CsJump(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed)));
    }

    public override void Fall(float velocityY)
    {
        RoomServer.Instance.Send(new CsFall(warrior.roleid, velocityY));
    }

    public override void Skill(int skillid)
    {
        RoomServer.Instance.Send(new CsBioUseSkill(warrior.roleid, skillid));
    }
}
