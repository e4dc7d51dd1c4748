using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.data;
using com.syvanex.gclient;
using com.syvanex.user;
using gcode;
using UnityEngine;

/// <summary>
/// The in-process server of the offline robot fight: it keeps a record per fighter (health,
/// weapon, kills, score), works out damage, falls and streak bonuses for Commander, announces
/// spawns and ends the match with its result. Online it only passes the room server's spawns on.
/// </summary>
public static class VirtualServer
{
    /// <summary>
    /// A fall faster than this (units per second) hurts, 10 health per unit beyond it.
    /// </summary>
    public const float SafeFallVelocity = 10f;
    public const float FallDamageRate = 10f;

    /// <summary>
    /// Somebody already scored the first kill of the match.
    /// </summary>
    public static bool firstBlood;

    /// <summary>
    /// Records of side 1 and side 2, in the order they joined.
    /// </summary>
    public static readonly List<PlayerRecord> allianceRecords = new List<PlayerRecord>();
    public static readonly List<PlayerRecord> rebelRecords = new List<PlayerRecord>();

    private static readonly Dictionary<int, PlayerRecord> records = new Dictionary<int, PlayerRecord>();
    private static readonly Dictionary<int, int[]> drops = new Dictionary<int, int[]>();
    private static int dropSerial;
    private static float startTime;
    private static CsRobotLevelResult result;
    private static int winner;

    /// <summary>
    /// Shots count only while a round runs; in the tutorial, once it lets the user kill.
    /// </summary>
    public static bool InvalidPeriod
    {
        get { return AGreenGuider.IsDone ? !Status.Rounding : !AGreenGuider.HasKill; }
    }

    /// <summary>
    /// A new match: kills, scores and drops start over. all also forgets the fighters, otherwise
    /// they stay listed (dead) until they spawn again.
    /// </summary>
    public static void Clear(bool all)
    {
        firstBlood = false;
        drops.Clear();
        dropSerial = 0;
        result = null;
        startTime = Time.time;
        if (all)
        {
            records.Clear();
            allianceRecords.Clear();
            rebelRecords.Clear();
            return;
        }
        foreach (PlayerRecord record in records.Values)
        {
            record.kills = record.deads = record.headshots = record.score = record.killComb = 0;
            record.hp = 0f;
            record.invincible = false;
        }
    }

    /// <summary>
    /// A fighter spawns: his record is made (or kept, with its score, on a respawn) with the
    /// spawn's health, and the spawn is announced to the client.
    /// </summary>
    public static void Add(BornData bdata)
    {
        PlayerData data = DataPool.GetPlayerData(bdata.roleid);
        PlayerRecord record = Get(bdata.roleid);
        if (record == null)
        {
            record = new PlayerRecord();
            record.roleid = bdata.roleid;
            records.Add(record.roleid, record);
        }
        if (data != null)
        {
            record.name = data.name;
            record.head = data.head;
            record.rank = data.rank;
            SetSide(record, data.side);
        }
        record.stars = bdata.stars;
        record.hp = bdata.hp;
        record.hpmax = bdata.hpmax;
        ClientManager.Born(bdata);
        if (data != null)
        {
            record.weaponid = data.weaponid;
        }
    }

    /// <summary>
    /// The room server spawns a player.
    /// </summary>
    public static void Born(ScBorn bean)
    {
        if (Level.Instance == null || Level.Instance.disposed)
            return;
        ClientManager.Born(bean.toBornData());
        if (DataPool.IsHero(bean.roleid))
        {
            Level.Instance.TryStartSendTick(bean.bornidx);
        }
    }

    private static void SetSide(PlayerRecord record, int side)
    {
        allianceRecords.Remove(record);
        rebelRecords.Remove(record);
        record.side = side;
        if (side == 1)
            allianceRecords.Add(record);
        else if (side == 2)
            rebelRecords.Add(record);
    }

    public static PlayerRecord Get(int roleid)
    {
        PlayerRecord record;
        return records.TryGetValue(roleid, out record) ? record : null;
    }

    public static PlayerRecord[] GetPlayers(int side)
    {
        if (side == 1)
            return allianceRecords.ToArray();
        if (side == 2)
            return rebelRecords.ToArray();
        List<PlayerRecord> list = new List<PlayerRecord>();
        foreach (PlayerRecord record in records.Values)
        {
            if (record.side == side)
                list.Add(record);
        }
        return list.ToArray();
    }

    /// <summary>
    /// The fighter leaves the match for good; a robot is taken off the offline roster too.
    /// </summary>
    public static void Remove(int roleid)
    {
        PlayerRecord record = Get(roleid);
        if (record != null)
        {
            records.Remove(roleid);
            allianceRecords.Remove(record);
            rebelRecords.Remove(record);
        }
        OfflineData.RemoveRobot(roleid);
    }

    /// <summary>
    /// The role is under spawn protection.
    /// </summary>
    public static bool AvoidDamaged(int roleid)
    {
        PlayerRecord record = Get(roleid);
        return record != null && record.invincible;
    }

    /// <summary>
    /// The shooter's blast does not hurt his team mates.
    /// </summary>
    public static bool AvoidDamaged(int target, int shooter)
    {
        PlayerRecord t = Get(target);
        PlayerRecord s = Get(shooter);
        return t != null && s != null && target != shooter && Util.IsSimilar(t.side, s.side);
    }

    /// <summary>
    /// Damage and armour penetration of the shooter's weapon at hit distance sd: a gun does full
    /// damage up to its effective range and then less, down to none at its maximum range; melee
    /// weapons and zombie claws hit with full damage.
    /// </summary>
    public static AttackProperty GetAttackProperty(int shooterid, float sd)
    {
        AttackProperty ap = new AttackProperty();
        PlayerRecord record = Get(shooterid);
        PlayerData data = DataPool.GetPlayerData(shooterid);
        int weaponid = record != null ? record.weaponid : (data != null ? data.weaponid : -1);
        com.syvanex.data.Gun gun = GameData.instance.GetGun(weaponid);
        if (gun != null)
        {
            float falloff = 1f;
            if (sd > gun.effectiveRange && gun.maximumRange > gun.effectiveRange)
            {
                falloff = Mathf.Clamp01((gun.maximumRange - sd) / (gun.maximumRange - gun.effectiveRange));
            }
            ap.damage = RobotConsts.GunDamage(gun.damageBar) * falloff;
            ap.penetration = gun.penetration * 0.01f;
            return ap;
        }
        Melee melee = GameData.instance.GetMelee(weaponid);
        if (melee != null)
        {
            ap.damage = RobotConsts.DaggerDamage(melee.damageBar);
            ap.penetration = 1f;
            return ap;
        }
        BioProperty bio = data != null ? data.Property : null;
        if (bio != null)
        {
            ap.damage = bio.atkRate;
            ap.penetration = 1f;
        }
        return ap;
    }

    /// <summary>
    /// Blast damage at a distance from the blast: full at the centre, less by falloff toward the
    /// edge of blastRange, none beyond it.
    /// </summary>
    public static int CalcGrenadeDamage(Grenade grenade, float distance)
    {
        if (grenade.blastRange <= 0 || distance > grenade.blastRange)
            return 0;
        float rate = Mathf.Clamp01(1f - grenade.falloff * distance / grenade.blastRange);
        return (int)(RobotConsts.GrenadeDamage(grenade.bar) * rate);
    }

    /// <summary>
    /// The damage of a landing at velocity v, or null when the fall is harmless.
    /// </summary>
    public static TargetDamage GetFallDamage(int roleid, float v)
    {
        if (v <= SafeFallVelocity)
            return null;
        Warrior warrior = ClientManager.GetPlayer(roleid);
        Vector3 pos = warrior != null ? warrior.trans.position : Vector3.zero;
        float damage = (v - SafeFallVelocity) * FallDamageRate;
        return new TargetDamage(roleid, damage, 0, 0, 0, BeanConverter.toBean(Vector3.zero), BeanConverter.toBean(pos), 0f);
    }

    /// <summary>
    /// Bonus of a kill streak, from the level's reward table.
    /// </summary>
    public static int CalcComboScore(int killComb)
    {
        ComboKillSocre combo = CsGameRuleMgr.instance.GetComboKill(DataPool.RuleID);
        return combo == null ? 0 : combo.KillScore(killComb);
    }

    /// <summary>
    /// Sends everyone's kills and score and the team totals to the client, and ends the match
    /// when a side reached the kills to win.
    /// </summary>
    public static void SyncKills()
    {
        foreach (PlayerRecord record in records.Values)
        {
            ClientManager.Score(record.roleid, record.kills, record.deads, record.score);
        }
        ClientManager.RoundKill(SideKills(1), SideKills(2));
        if (WinSide() != 0)
        {
            SynResult();
        }
    }

    private static int SideKills(int side)
    {
        int kills = 0;
        foreach (PlayerRecord record in side == 1 ? allianceRecords : rebelRecords)
            kills += record.kills;
        return kills;
    }

    /// <summary>
    /// The side that won: the one that reached the kills to win, or at time out the one with more
    /// kills; 0 for none yet or a draw.
    /// </summary>
    private static int WinSide()
    {
        FightServer server = FightServer.Instance;
        if (server == null)
            return 0;
        int police = SideKills(1);
        int terrist = SideKills(2);
        if (police >= server.WinKillCount || terrist >= server.WinKillCount || server.TimeOut)
        {
            return police == terrist ? 0 : (police > terrist ? 1 : 2);
        }
        return 0;
    }

    /// <summary>
    /// Once the match is over (time out, or a side won): stops the fight, keeps every fighter's
    /// result and reports the hero's to the game server; the match ends on the client when the
    /// server's reward comes back (ResultTaken), so the result dialog shows it. Called again
    /// (after a reconnect to the game server) it only reports the result again.
    /// </summary>
    public static void SynResult()
    {
        FightServer server = FightServer.Instance;
        if (result == null)
        {
            if (server == null || !(server.TimeOut || WinSide() != 0))
                return;
            int winside = WinSide();
            PlayerRecord hero = Get(DataPool.HeroID);
            int side = hero != null ? hero.side : OfflineData.UserSide;
            bool win = winside != 0 && winside == side;

            List<PlayerResult> results = new List<PlayerResult>();
            foreach (PlayerRecord record in records.Values)
                results.Add(PlayerResult.From(record));
            RobotLevelData.Results = results;
            RobotLevelData.IsMyWin = win;

            result = new CsRobotLevelResult(win ? 1 : 0,
                                            hero != null ? hero.score : 0,
                                            OfflineData.LevelID,
                                            hero != null ? hero.kills : 0,
                                            hero != null ? hero.headshots : 0,
                                            hero != null ? hero.deads : 0,
                                            (int)(Time.time - startTime),
                                            ExtraData.diamond,
                                            side);
            winner = winside;
            Status.Rounding = false;
        }
        GsServer.Instance.Send(result);
    }

    /// <summary>
    /// The game server answered the match's result: the match ends on the client.
    /// </summary>
    public static void ResultTaken()
    {
        if (result != null && FightServer.Instance != null)
            FightServer.Instance.Result(winner);
    }

    /// <summary>
    /// A gun dropped on the floor with its ammo; returns the drop's id.
    /// </summary>
    public static int DropGun(int weaponid, int totalAmmo, int inClip)
    {
        int dropid = ++dropSerial;
        drops[dropid] = new int[] { weaponid, totalAmmo, inClip };
        return dropid;
    }

    /// <summary>
    /// Takes a dropped gun off the floor: its id and ammo; false when it is gone.
    /// </summary>
    public static bool TakeDrop(int dropid, out int weaponid, out int totalAmmo, out int inClip)
    {
        int[] drop;
        weaponid = totalAmmo = inClip = -1;
        if (!drops.TryGetValue(dropid, out drop))
            return false;
        drops.Remove(dropid);
        weaponid = drop[0];
        totalAmmo = drop[1];
        inClip = drop[2];
        return true;
    }
}
