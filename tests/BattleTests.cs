using System;
using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.gclient;
using gcode;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The offline robot fight as FightServer runs it, without its scene (the warriors' prefabs are not
/// in the resources, so Level builds no bodies): spawns through VirtualServer, shots through
/// Commander and the kills they make; then the bodies a test builds by hand: the hero moving over
/// colliders and firing his rifle through AGun.
/// </summary>
[Collection("Game")]
public class BattleTests
{
    const int Hero = OfflineData.HeroID;
    const int Rifle = Consts.InitialWeapon;
    const int Damage = 40;

    /// <summary>
    /// The offline server ends the match at the first kill.
    /// </summary>
    class OneKillFight : FightServer
    {
        public override int WinKillCount { get { return 1; } }
    }

    int robot;

    /// <summary>
    /// A robot fight as FightServer starts it, without its scene: the shipped tables, the hero on
    /// side 1 with the training rifle, one robot on side 2 with the same loadout, both spawned
    /// through VirtualServer on the practice map.
    /// </summary>
    void StartFight()
    {
        StandInTests.LoadTables();
        CsRoleMgr.InitInstance();

        Engine.Reset();
        CurrentRoom.Reset();
        CurrentRoom.instance.mapid = 901;
        AGreenGuider.Reset(true);
        Status.Reset();
        Status.online = false;
        Status.mode = OfflineEvents.RobotMode;
        DataPool.Clear();
        DataPool.HeroID = Hero;
        OfflineData.Reset();
        OfflineData.UserSide = 1;
        new GameObject("FightServer").AddComponent<OneKillFight>();
        VirtualServer.Clear(true);

        DataPool.SetPlayerData(new PlayerData { roleid = Hero, side = 1, name = "Hero" });
        VirtualServer.Add(Born(Hero, 1));
        RobotData bot = OfflineData.AddRobot(901, 2);
        robot = bot.roleid;
        DataPool.SetPlayerData(new PlayerData { roleid = robot, side = 2, name = bot.name });
        DataPool.AddRobot(robot);
        VirtualServer.Add(Born(robot, 3));
        ClientManager.RoundStart(900);
    }

    static BornData Born(int roleid, int actorid)
    {
        var bdata = new BornData { roleid = roleid, actorid = actorid, hp = 100f, hpmax = 100f, stars = 6 };
        bdata.equipmap[11] = Rifle;
        return bdata;
    }

    static List<TargetHit> Hit(int target, int part, float distance)
    {
        return new List<TargetHit> { new TargetHit(target, distance, part, new Vec3(), new Vec3()) };
    }

    void EndFight()
    {
        Status.Reset();
        Engine.Reset();
    }

    [Fact]
    public void AShotgunBurstKillsOnceHoweverManyOfItsPelletsHit()
    {
        StartFight();
        try
        {
            // three pellets on the head, 80 each: the second kills, the third finds him dead
            var pellets = new List<ShootHit>();
            for (int i = 0; i < 3; i++)
                pellets.Add(new ShootHit(new Vec3(), new Vec3(), Hit(robot, 1, 10f)));
            Commander.MultiShoot(Hero, pellets);
            Assert.Equal(new[] { 1, 1 }, new[] { VirtualServer.Get(Hero).kills, VirtualServer.Get(robot).deads });
        }
        finally
        {
            EndFight();
        }
    }

    [Fact]
    public void ShotsMissProtectedOrEarlyTargetsAndFallsCreditNobody()
    {
        StartFight();
        try
        {
            VirtualServer.Get(robot).invincible = true;
            Commander.Shoot(Hero, Vector3.zero, Vector3.forward, Hit(robot, 2, 10f));
            Assert.Equal(100f, DataPool.GetPlayerData(robot).hp);
            VirtualServer.Get(robot).invincible = false;

            Status.Rounding = false;
            Commander.Shoot(Hero, Vector3.zero, Vector3.forward, Hit(robot, 2, 10f));
            Assert.Equal(100f, DataPool.GetPlayerData(robot).hp);
            Status.Rounding = true;

            // beyond the effective range (50) damage falls off to none at the maximum range (100)
            Assert.Equal(Damage / 2f, VirtualServer.GetAttackProperty(Hero, 75f).damage);
            Assert.Equal(0f, VirtualServer.GetAttackProperty(Hero, 120f).damage);
            Assert.Equal(0.5f, VirtualServer.GetAttackProperty(Hero, 10f).penetration);

            // a deadly fall is a suicide: a death, no kill, no first blood
            Commander.Fall(Hero, VirtualServer.SafeFallVelocity + 10f);
            Assert.False(DataPool.IsAlive(Hero));
            PlayerRecord hero = VirtualServer.Get(Hero);
            Assert.Equal(new[] { 1, 0 }, new[] { hero.deads, hero.kills });
            Assert.False(VirtualServer.firstBlood);

            Assert.Equal(5, VirtualServer.CalcComboScore(2));
            Assert.Equal(0, VirtualServer.CalcComboScore(1));
            var grenade = new com.syvanex.data.Grenade { bar = 100, blastRange = 10, falloff = 1f };
            Assert.Equal(50, VirtualServer.CalcGrenadeDamage(grenade, 5f));
            Assert.Equal(0, VirtualServer.CalcGrenadeDamage(grenade, 11f));
        }
        finally
        {
            EndFight();
        }
    }
    /// <summary>
    /// The hero's body as the fight builds it, with the rifle in hand and the view camera at the
    /// origin looking down +z.
    /// </summary>
    static AGun HeroWithRifle()
    {
        var view = new GameObject("Camera") { tag = "MainCamera" };
        Lod.LodCamera = view.AddComponent<Camera>();
        var hero = new GameObject("Hero");
        new GameObject("LookObject").transform.parent = hero.transform;
        Warrior warrior = hero.AddComponent<Warrior>();
        warrior.Init(Hero);
        hero.AddComponent<FPSOfflineBehaviour>().Init();
        var arms = new GameObject("Rifle");
        arms.transform.parent = hero.transform;
        arms.AddComponent<AnimationAct>();
        AGun gun = arms.AddComponent<AGun>();
        gun.Attach(warrior, Rifle, -1, -1, -1);
        Frames.TickUntil(gun.IsIdle);
        return gun;
    }

    /// <summary>A robot's body with its chest (hit part 2) at z.</summary>
    void RobotAt(float z)
    {
        var body = new GameObject("Robot");
        body.AddComponent<Antiknock>().Init(robot);
        var chest = new GameObject("Bip01 Spine2") { layer = 21 };
        chest.transform.parent = body.transform;
        chest.AddComponent<CapsuleCollider>();
        body.transform.position = new Vector3(0f, 0f, z);
    }

    [Fact]
    public void HeroGunShotHurtsTheRobotInItsSightsUnlessAThickWallStandsBetween()
    {
        StartFight();
        try
        {
            RobotAt(10f);
            // solidity 60 in its name: more than the rifle's penetration (50)
            var wall = new GameObject("Wall_60_Stone");
            wall.AddComponent<BoxCollider>();
            wall.transform.position = new Vector3(0f, 0f, 5f);
            AGun gun = HeroWithRifle();

            gun.Attack();
            Frames.TickUntil(() => !gun.Firing);
            Assert.Equal(100f, DataPool.GetPlayerData(robot).hp);
            Assert.Equal(29, DataPool.HeroData.ammoInClip);

            wall.SetActive(false);
            gun.Attack();
            Frames.TickUntil(() => !gun.Firing);
            Assert.Equal(100f - Damage, DataPool.GetPlayerData(robot).hp);
            Assert.Equal(28, DataPool.HeroData.ammoInClip);
        }
        finally
        {
            EndFight();
        }
    }
    [Fact]
    public void EachShotOfABurstCastsOneBulletAndHurtsOnce()
    {
        StartFight();
        try
        {
            RobotAt(10f);
            // the rifle made a burst gun: two shots a pull, 0.03 s apart, one bullet each
            var row = GameData.instance.GetGun(Rifle);
            row.firePerShoot = 2;
            row.shootInterval = 0.03f;
            AGun gun = HeroWithRifle();

            gun.Attack();
            Frames.TickUntil(() => !gun.Firing);
            Assert.Equal(28, DataPool.HeroData.ammoInClip);
            Assert.Equal(100f - 2 * Damage, DataPool.GetPlayerData(robot).hp);
        }
        finally
        {
            EndFight();
        }
    }

    [Fact]
    public void HeroFallsToTheFloorAndWalksUpToAWall()
    {
        StartFight();
        try
        {
            var floor = new GameObject("Floor");
            floor.AddComponent<BoxCollider>().size = new Vector3(20f, 1f, 20f);
            floor.transform.position = new Vector3(0f, -0.5f, 0f);
            var wall = new GameObject("Wall");
            wall.AddComponent<BoxCollider>().size = new Vector3(20f, 4f, 1f);
            wall.transform.position = new Vector3(0f, 2f, 5f);
            var hero = new GameObject("Hero");
            new GameObject("LookObject").transform.parent = hero.transform;
            hero.AddComponent<CharacterController>().center = Vector3.up;
            Warrior warrior = hero.AddComponent<Warrior>();
            warrior.Init(Hero);
            hero.AddComponent<FPSOfflineBehaviour>().Init();
            hero.transform.position = new Vector3(0f, 3f, 0f);

            Ticks(60);
            Assert.Equal(0f, hero.transform.position.y, 2);
            // 3 a second for 3 s, stopped by the wall's face at 4.5 less the body's radius
            warrior.Speed = Vector3.forward * 3f;
            Ticks(90);
            Assert.Equal(4.15f, hero.transform.position.z, 2);
            Assert.Equal(0f, hero.transform.position.y, 2);
        }
        finally
        {
            EndFight();
        }
    }
}
