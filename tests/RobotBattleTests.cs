using System;
using System.Collections.Generic;
using System.Linq;
using client;
using com.syvanex.gclient;
using gcode;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The robot fight entered from the lobby as the program plays it: logged in on the stand-in
/// started in-process, the robot room of the chosen level, and its start through the GameLoading
/// scene into the level the host builds from the map's data, where FightServer spawns the
/// fighters from their prefabs, brings the killed back and ends the round.
/// </summary>
[Collection("Game")]
public partial class RobotBattleTests : StandInTests
{
    const int Hero = OfflineData.HeroID;

    public RobotBattleTests()
    {
        CurrentRoom.Reset();
        AGreenGuider.Reset(true);
    }

    public override void Dispose()
    {
        ClientManager.Destroy();
        if (DialogMgr.currentDialog != null)
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
        BattleManager.QuitMode = -2;
        base.Dispose();
    }

    /// <summary>
    /// Logged in as a new role, the robot room of the first level starts its fight: the hero and
    /// the level's three robots spawn.
    /// </summary>
    static void EnterLevel()
    {
        LogIn("alice");
        StartLevel();
    }

    static void StartLevel()
    {
        RobotLevelData.SelectLevel(1);
        Open("BotRoomWindow");
        Click(GameObject.Find("MainUI/BotRoomWindow/start"));
        TickUntil(() => ClientManager.AllPlayers.Length == 4, 30000);
    }

    /// <summary>
    /// Logged in as a new role, the item of this shop row bought and put in the loadout's slot.
    /// </summary>
    static void LogInWith(int shopId, int item, int position)
    {
        LogIn("alice");
        DepotManager.SendBuy(shopId);
        TickUntil(() => DepotManager.Contains(item));
        DepotManager.SetActiveEquip(-1, position, item);
        TickUntil(() => EquipManager.GetEquip(0).equipmap.TryGetValue(position, out int held) && held == item);
    }

    /// <summary>The hero's shot hitting the role in this part.</summary>
    static void Shoot(int target, int part)
    {
        Commander.Shoot(Hero, Vector3.zero, Vector3.forward, new List<TargetHit> { new TargetHit(target, 10f, part, new Vec3(), new Vec3()) });
    }

    [Fact]
    public void RobotRoomStartSpawnsHeroAndRobotsOnTheirSides()
    {
        EnterLevel();
        Assert.Equal(OfflineEvents.RobotMode, Status.mode);
        Assert.False(Status.online);
        Warrior hero = ClientManager.GetUser();
        Assert.NotNull(hero);
        Assert.Equal(Hero, hero.roleid);
        foreach (Warrior warrior in ClientManager.AllPlayers)
        {
            Transform[] points = warrior.side == 1 ? Level.Instance.PolicePoints : Level.Instance.TerristPoints;
            Assert.Contains(points, p => (p.position - warrior.transform.position).magnitude < 0.5f);
            Assert.Equal(warrior != hero, DataPool.IsRobot(warrior.roleid));
        }
    }

    [Fact]
    public void AKilledRobotComesBackAfterItsDelayUnderSpawnProtection()
    {
        EnterLevel();
        int robot = ClientManager.AllPlayers.First(w => w.side == 2).roleid;
        TickUntil(() => !VirtualServer.Get(robot).invincible);
        while (DataPool.IsAlive(robot))
            Shoot(robot, 1);
        float died = Time.time;

        TickUntil(() => DataPool.IsAlive(robot));
        Assert.InRange(Time.time - died, 10f, 10.2f);
        float reborn = Time.time, full = DataPool.GetPlayerData(robot).hpmax;
        Shoot(robot, 2);
        Assert.Equal(full, DataPool.GetPlayerData(robot).hp);

        TickUntil(() => !VirtualServer.Get(robot).invincible);
        Assert.InRange(Time.time - reborn, 5f, 5.2f);
        Shoot(robot, 2);
        Assert.True(DataPool.GetPlayerData(robot).hp < full);
    }

    /// <summary>
    /// The hero killed comes back as a new warrior, whose camera's rotator is the one the pad and
    /// the touches turn: the old warrior, gone at once, clears it no more. The robot level's mode
    /// rules, not that of the bomb room a room fight left the client in, where a death lasts the round.
    /// </summary>
    [Fact]
    public void TheHeroBackFromDeathHasHisOwnRotator()
    {
        LogIn("alice");
        CurrentRoom.instance.roomInfo = new com.syvanex.room.RoomInfo { gamemode = com.syvanex.room.RoomInfo.MODE_DEMOLITION };
        StartLevel();
        Warrior hero = ClientManager.GetUser(), robot = ClientManager.AllPlayers.First(w => w.side == 2);
        TickUntil(() => !VirtualServer.Get(Hero).invincible);
        while (DataPool.IsAlive(Hero))
            Commander.Shoot(robot.roleid, Vector3.zero, Vector3.forward, new List<TargetHit> { new TargetHit(Hero, 10f, 1, new Vec3(), new Vec3()) });

        TickUntil(() => ClientManager.GetUser() != null && ClientManager.GetUser() != hero, 30000);
        Ticks(2);
        Assert.NotNull(TouchRotator.Instance);
        Assert.Same(ClientManager.GetUser(), NGUITools.FindInParents<Warrior>(TouchRotator.Instance.gameObject));
    }

    /// <summary>
    /// A frag grenade bought and put in the loadout is thrown by the console's key, a tap on the
    /// grenade button: the hero takes it in hand and throws it, the button goes, and when it goes
    /// off the robot within its blast is hurt.
    /// </summary>
    [Fact]
    public void AThrownGrenadeGoesOffAndHurtsTheRobotInItsBlast()
    {
        LogInWith(3006, 105001, 41);
        StartLevel();
        Warrior hero = ClientManager.GetUser(), robot = ClientManager.AllPlayers.First(w => w.side == 2);
        TickUntil(() => !VirtualServer.Get(robot.roleid).invincible);
        // out of the others' fire until the blast
        VirtualServer.Get(Hero).invincible = VirtualServer.Get(robot.roleid).invincible = true;
        float hp = DataPool.GetPlayerData(robot.roleid).hp;

        BattleKeys.Execute(new[] { "throw" });
        AGrenade grenade = null;
        TickUntil(() => (grenade = Find<AGrenade>()) != null && grenade.transform.parent == null);
        Assert.False(Operations.Instance.IsVisible("Grenade"));
        // it goes off where it left the hand (the stand-in moves no rigidbody) and hurts a frame later
        TickUntil(() =>
        {
            robot.transform.position = hero.transform.position + hero.transform.forward;
            return grenade.cachedTrans == null;
        });
        VirtualServer.Get(robot.roleid).invincible = false;
        Ticks(2);
        Assert.True(DataPool.GetPlayerData(robot.roleid).hp < hp);
    }

    /// <summary>
    /// With the Scout Rifle in hand, the pad's aim key (the console's aim) opens its scope: the
    /// view comes four times as near and the crosshair's bars go; again, it shuts.
    /// </summary>
    [Fact]
    public void AimOpensTheScoutRiflesScope()
    {
        LogInWith(3001, 101001, 11);
        BattleKeys.Plug();
        StartLevel();
        Warrior hero = ClientManager.GetUser();
        TickUntil(() => hero.weapon != null && hero.weapon.IsIdle());

        BattleKeys.Execute(new[] { "aim" });
        TickUntil(() => hero.weapon.Prepared);
        Assert.Equal(4f, hero.weapon.Zoom);
        Assert.Null(GameObject.Find("CrosshairPanel/Panel/Left"));
        Ticks(1);
        BattleKeys.Execute(new[] { "aim" });
        TickUntil(() => !hero.weapon.Prepared && GameObject.Find("CrosshairPanel/Panel/Left") != null);
    }

    [Fact]
    public void TheRoundsLastKillSendsTheResultAndTheMainUIShowsTheReward()
    {
        EnterLevel();
        int robot = ClientManager.AllPlayers.First(w => w.side == 2).roleid;
        TickUntil(() => !VirtualServer.Get(robot).invincible);
        VirtualServer.Get(Hero).kills = FightServer.Instance.WinKillCount - 1;
        while (DataPool.IsAlive(robot))
            Shoot(robot, 1);

        RewardRobotDialog reward = DialogShown<RewardRobotDialog>(30000);
        Assert.Equal("MainUI", Application.loadedLevelName);
        Assert.True(RobotLevelData.IsMyWin);
        Assert.Equal(TextPool.Get(301, 1, 100, TextPool.GetConcept(1), 0), reward.labelFirstWin.text);
        Assert.Equal(server.settings.StartMoney + 100, UserManager.userInfo.money);
        Assert.Equal(2, RobotLevelData.OpenID);

        // the MVP badge shows on the hero's row alone
        BattleRecordListMgr records = reward.GetComponentInChildren<BattleRecordListMgr>();
        BattleRecordListItem[] rows = null;
        TickUntil(() => (rows = records.GetComponentsInChildren<BattleRecordListItem>()).Length == records.dataArray.size);
        Assert.Equal(new[] { Hero }, rows.Where(row => row.transform.FindChild("MVP").gameObject.activeSelf).Select(row => row.data.roleid));
    }

    /// <summary>
    /// A robot that turns on the hero just after its start aims at him at once, not at the
    /// world's origin until its aim is next refreshed three seconds on.
    /// </summary>
    [Fact]
    public void ARobotThatTurnsOnTheHeroAimsAtHimAtOnce()
    {
        EnterLevel();
        Warrior hero = ClientManager.GetUser();
        Robot robot = ClientManager.AllPlayers.First(w => w.side == 2).GetComponent<Robot>();
        // as its seeking does when it spots him
        robot.target = hero;
        Ticks(2);
        Vector3 aim = robot.ViewPosition + robot.ViewTarget;
        Assert.True((aim - hero.ViewPosition).magnitude < .01f || (aim - hero.BodyPosition).magnitude < .01f, aim + " is not on the hero");
    }
}
