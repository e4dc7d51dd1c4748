/*
 * Lets a third-person warrior in an online room send its actions to the room server, but only when
 * the warrior is a robot; for any other warrior, the send methods do nothing. EnableComponents
 * switches the warrior, client position sync, locomotion and detail components on or off together.
 * Skill and Fall are not overridden and stay empty.
 */
using UnityEngine;
using client;
using com.syvanex.gclient;
using System;
using System.Collections.Generic;

public class TPSOnlineBehaviour : TPSBehaviour
{
    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets)
    {
        //只有机器人由Server控制
        if (DataPool.IsRobot(warrior.roleid))
        {
            // The shot is sent as a ShootHit carrying the converted origin and direction plus the
            // target list.
            RoomServer.Instance.Send(new CsShoot(warrior.roleid, new ShootHit(BeanConverter.toBean(from), BeanConverter.toDirBean(dir), targets)));
        }
    }

    public override void MultiShoot(List<ShootHit> shoots)
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsMultiShoot(warrior.roleid, shoots));
        }
    }

    public override void ChangeWeapon(int roleid, int weaponpos)
    {
        // The robot check uses the warrior's own role id, while the message carries the roleid
        // argument.
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new WeaponChange(roleid, weaponpos, -1));
        }
    }

    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsGrenadeThrow(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed), grenadeid));
        }
    }

    public override void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsGrenadeExplode(warrior.roleid, BeanConverter.toBean(from), grenadeid, serial));
        }
    }
    public override void FillBullet()
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsFillBullet(warrior.roleid));
        }
    }
    public override void FillBulletStop(int times)
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsFillBulletStop(warrior.roleid, times));
        }
    }

    public override void Action(int action)
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsAction(warrior.roleid, action));
        }

        // The crouch or stand animation from TPSBehaviour plays for every warrior, robot or not,
        // after any send.
        base.Action(action);
    }

    public override void Jump(Vector3 from, Vector3 speed)
    {
        if (DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsJump(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed)));
        }
    }

    public override void EnableComponents(bool enable)
    {
        warrior.enabled = enable;
        // Client position sync is toggled along with the warrior and reset when turned back on;
        // unlike the offline variant, no NavMeshAgent is touched here.
        posSyncherClient.enabled = enable;
        if (enable)
        {
            posSyncherClient.Reset();
        }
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
