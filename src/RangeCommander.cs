using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.gclient;
using UnityEngine;

/// <summary>
/// Resolves the user's shots in the shooting range: hits wear the targets down, a broken target
/// scores (double in frenzy), gives its buffs (health, ammo, time, a gun) and its energy, and a
/// full energy bar starts a frenzy.
/// </summary>
public static class RangeCommander
{
    public static void Shoot(int shooterid, Vector3 from, Vector3 dir, List<TargetHit> targets)
    {
        FireRange.shots++;
        if (targets != null && targets.Count > 0)
        {
            FireRange.hits++;
            foreach (TargetHit target in targets)
                Hit(shooterid, target);
        }
    }

    public static void MultiShoot(int shooterid, List<ShootHit> hits)
    {
        if (hits == null)
            return;
        foreach (ShootHit hit in hits)
            Shoot(shooterid, Vector3.zero, Vector3.zero, hit.targets);
    }

    /// <summary>
    /// Heals the user.
    /// </summary>
    public static void AppendHP(int hp)
    {
        ClientManager.AddHP(DataPool.HeroID, hp, false);
    }

    private static void Hit(int shooterid, TargetHit target)
    {
        RangeServer server = RangeServer.Instance;
        AActant actant = server == null ? null : server.Get(target.targetid);
        if (actant == null || !actant.alive)
            return;
        actant.hp -= Mathf.CeilToInt(VirtualServer.GetAttackProperty(shooterid, target.sd).damage);
        if (!actant.alive)
            Break(server, actant);
    }

    private static void Break(RangeServer server, AActant actant)
    {
        FireRange.breaks++;
        FireRange.score += (int)(actant.score * server.ScoreRate);
        EventManager.Dispatch(BattleEvent.Data_User_Score, FireRange.score);

        if (actant.hpBuff != 0)
            AppendHP(actant.hpBuff);
        if (actant.ammoBuff != 0)
            AppendAmmo(actant.ammoBuff);
        if (actant.timeBuff != 0)
        {
            server.AddTime(actant.timeBuff);
            EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(actant.timeBuff, CountDownMode.AddAndRun));
        }
        int gunid = actant.gunGain;
        if (gunid != 0)
            ClientManager.ChangeWeapon(DataPool.HeroID, gunid, -1, -1, -1);

        if (!server.Crazy && actant.state > 0)
        {
            ExtraData.power = Mathf.Min(ExtraData.power + actant.state, DataPool.MaxEnergy);
            if (ExtraData.power >= DataPool.MaxEnergy)
            {
                server.Crazy = true;
                FireRange.crazes++;
            }
            ClientManager.MyEnergy(ExtraData.power);
        }
    }

    /// <summary>
    /// Adds rounds to the reserve of the gun in hand.
    /// </summary>
    private static void AppendAmmo(int count)
    {
        Warrior user = ClientManager.GetUser();
        PlayerData data = DataPool.HeroData;
        if (user == null || user.weapon == null || data == null)
            return;
        user.weapon.ammoReserve += count;
        DataPool.AmmoChanged(data.roleid, data.ammoInClip, user.weapon.ammoReserve);
    }
}
