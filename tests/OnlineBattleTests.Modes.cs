using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using client;
using com.syvanex.fight;
using com.syvanex.gclient;
using com.syvanex.room;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The other modes of a room's fight, played by the game as Alice against Bob's plain links.
/// </summary>
public partial class OnlineBattleTests
{
    /// <summary>Alice's room plays the mode, and she takes the side; the game holds its common bundle, as the launch leaves it.</summary>
    void Mode(int mode, int side)
    {
        var loader = new GameObject("Commons").AddComponent<AssetLoader>();
        loader.CreateFromFile("common", true);
        loader.KeepResource("common");
        CurrentRoom.instance.roomInfo.gamemode = mode;
        FightManager.ChangeRoom();
        FightManager.ChangeSide(side, CurrentRoom.instance.id);
        TickUntil(() => CsGameRuleMgr.instance.getRule(CurrentRoom.instance.roomInfo.levelid).gameMode == mode && CurrentRoom.instance.selfSide == side);
    }

    /// <summary>The frames of a while of real time: the room server hears the reports sent meanwhile.</summary>
    static void Settle()
    {
        var clock = Stopwatch.StartNew();
        TickUntil(() => clock.ElapsedMilliseconds > 300);
    }

    /// <summary>Bob reports his place over UDP.</summary>
    void Report(Peer bob, Vector3 at)
    {
        var report = new CsRoleStatusReport(bob.RoleId, new RoleSyncStatus(new Vec4(20000, 0, 0, 0), new Vec3((short)(at.x * 100), (short)(at.y * 100), (short)(at.z * 100)), new Vec3()), 0);
        byte[] frame = FrameReader.Frame(report);
        using (var udp = new UdpClient())
            udp.Send(frame, frame.Length, new IPEndPoint(IPAddress.Loopback, server.RoomPort));
        Settle();
    }

    [Fact]
    public void TheBombIsPickedUpPlantedInItsSiteThroughTheBombPanelAndItsDefuseWinsThePolice()
    {
        Peer bob = Peer("bob");
        Peer link = StartFight(bob, () => Mode(RoomInfo.MODE_DEMOLITION, RoomInfo.SIDE_TERRIST));
        lock (server.lobby.sync)
            server.fights.Values.Single().bombSetup = 1;
        Transform hero = ClientManager.GetUser().transform;

        // a step short of the bomb, then onto it: its pickup takes it up
        hero.position = new Vector3(-6, 0, 18.5f);
        Settle();
        hero.position = new Vector3(-6, 0, 16);
        TickUntil(() => Status.BombPicked && BombPanel.Instance.portable.activeSelf);
        Assert.False(BombPanel.Instance.mineReady);

        // in the site the plant button shows; held, it plants the bomb where Alice is
        hero.position = new Vector3(-6, 0, 8);
        Settle();
        Assert.True(BombPanel.Instance.mineReady);
        BombPanel.Instance.btnMine.SendMessage("OnPress", true);
        TickUntil(() => Status.BombOperating && BombPanel.Instance.mineProgress.gameObject.activeSelf);
        TickUntil(() => Status.BombPlanted && !Status.BombPicked && !BombPanel.Instance.portable.activeSelf);
        Assert.Equal(800, link.Expect<ScBombPos>(p => p.pos.z != 1600).pos.z);
        // the planted bomb shows, and its pickup is there for a policeman to defuse it
        TickUntil(() => UnityEngine.Object.FindObjectsOfType<AExplosive>().Length == 1 && UnityEngine.Object.FindObjectsOfType<AItemPicker>().Any(p => p.type == ItemType.Bomb && p.para != -1));

        // Bob at the bomb defuses it, and the police win the round
        Report(bob, new Vector3(-6, 0, 10));
        link.Send(new CsBombOper(bob.RoleId, CsBombOper.OPER_REMOVE));
        Assert.Equal(CsBombOper.OPER_REMOVE, link.Expect<ScBombOper>(o => o.roleid == bob.RoleId).operate);
        link.Expect<ScBombOper>(o => o.operate == CsBombOper.OPER_REMOVED);
        Assert.Equal(RoomInfo.SIDE_POLISE, link.Expect<ScRoundEnd>().winside);
        TickUntil(() => !Status.BombPlanted);
    }

    /// <summary>A claw of a role's link: his swing hits the target.</summary>
    static void Hit(Peer link, int roleid, int target, int part = 2)
    {
        link.Send(new CsShoot(roleid, new ShootHit(new Vec3(), new Vec3(), new List<TargetHit> { new TargetHit(target, 1f, part, new Vec3(), new Vec3()) })));
    }

    [Fact]
    public void AnInfectedPlayerTurnsZombieUsesItsSkillAndComesBackAsTheClassChosenInThePicker()
    {
        // Alice's biochem room with Bob and Carol: each logs in to the room server with his token
        Peer bob = Peer("bob"), carol = Peer("carol");
        Dictionary<int, Peer> links = StartFight(() => Mode(RoomInfo.MODE_BIOCHEMISTRY, RoomInfo.SIDE_POLISE), bob, carol);
        Assert.All(new[] { me, bob.RoleId, carol.RoleId }, id => Assert.Equal(RoomInfo.SIDE_POLISE, DataPool.GetPlayerData(id).side));
        lock (server.lobby.sync)
        {
            server.fights.Values.Single().infectTime = 0;
            server.fights.Values.Single().reliveTime = 0;
        }

        // the mother zombie, if not Alice, claws her: she turns zombie as the first class she has
        int mother = links[bob.RoleId].Expect<ScBioBoss>().roleid;
        if (mother != me)
            Hit(links[mother], mother, me);
        TickUntil(() => DataPool.IsHeroZombie && ClientManager.GetUser() != null && ClientManager.GetUser().isZombie);
        Assert.Equal(new[] { 5, RoomInfo.SIDE_TERRIST }, new[] { DataPool.HeroData.actorid, DataPool.HeroData.side });

        // once its cooldown ran, her rage (the Ghoul's skill) costs 100 of her health
        float full = DataPool.HeroData.hpmax;
        TickUntil(() => Settings.Instance != null && Settings.Instance.skillSlider.gameObject.activeInHierarchy && Settings.Instance.skillSlider.GetComponent<UISlider>().sliderValue == 1f);
        UICamera.Click(Settings.Instance.skillSlider.gameObject);
        TickUntil(() => DataPool.HeroData.hp == full - 100);

        // a human kills her; as she comes back the picker lets her take a class she has
        var humans = new[] { bob.RoleId, carol.RoleId }.Where(id => !DataPool.IsZombie(id)).ToList();
        for (int i = 0; i < 20; i++)
            Hit(links[humans[0]], humans[0], me, 1);
        TickUntil(() => WindowMgr.current is ZombieSelectWindow && ((ZombieSelectWindow)WindowMgr.current).zombieList.GetListItems().size == 3);
        var picker = (ZombieSelectWindow)WindowMgr.current;
        UICamera.Click(picker.zombieList.GetListItems().ToArray().Single(z => z.data.name == "Titan").gameObject);
        Assert.False(picker.highlight.gameObject.activeSelf);
        UICamera.Click(picker.zombieList.GetListItems().ToArray().Single(z => z.data.name == "Wraith").gameObject);
        UICamera.Click(picker.start.gameObject);
        TickUntil(() => DataPool.HeroData.Alive && DataPool.HeroData.actorid == 6);
        Assert.Equal(mother == me ? 800 + 3 * 80 : 800, DataPool.HeroData.hpmax);

        // her claws infect the humans left, and the zombies win the round
        foreach (int human in humans)
            ClientManager.GetUser().Shoot(Vector3.zero, Vector3.forward, new List<TargetHit> { new TargetHit(human, 1f, 2, new Vec3(), new Vec3()) });
        Assert.Equal(humans.Last(), links[bob.RoleId].Expect<ScBioInfected>(i => i.roleid == humans.Last()).roleid);
        Assert.Equal(RoomInfo.SIDE_TERRIST, links[bob.RoleId].Expect<ScRoundEnd>().winside);
    }

    [Fact]
    public void AClawedHunterCountsWithTheZombiesOnTheTerminatorBoard()
    {
        // Alice's terminator room with Bob and Carol: the mother zombie claws one human, the last is the hunter
        Peer bob = Peer("bob"), carol = Peer("carol");
        Dictionary<int, Peer> links = StartFight(() => Mode(RoomInfo.MODE_TERMINATOR, RoomInfo.SIDE_POLISE), bob, carol);
        lock (server.lobby.sync)
            server.fights.Values.Single().infectTime = 0;
        int mother = links[bob.RoleId].Expect<ScBioBoss>().roleid;
        var humans = new[] { me, bob.RoleId, carol.RoleId }.Where(id => id != mother).ToList();
        TickUntil(() => DataPool.IsZombie(mother) && (mother != me || ClientManager.GetUser() != null && ClientManager.GetUser().isZombie));
        Action<int> claw = human =>
        {
            if (mother == me)
                ClientManager.GetUser().Shoot(Vector3.zero, Vector3.forward, new List<TargetHit> { new TargetHit(human, 1f, 2, new Vec3(), new Vec3()) });
            else
                Hit(links[mother], mother, human);
        };
        claw(humans[0]);
        var board = UnityEngine.Object.FindObjectOfType<TerminatorScoreBoard>();
        TickUntil(() => DataPool.BioHeros.Contains(humans[1]) && board.hunterCount.text == "1" && board.ghostCount.text == "2");

        // clawed, the hunter is no hunter in the board's count; the round ends with it, and its result
        // (on the game server's link) may hold the room link's messages before he rises as a zombie
        claw(humans[1]);
        var clawed = DataPool.GetPlayerData(humans[1]);
        TickUntil(() => clawed.side == 2);
        Assert.False(clawed.IsHunter);
        int hunters, zombies;
        DataPool.GetTerminators(out hunters, out zombies);
        Assert.Equal(0, hunters);
    }

    [Fact]
    public void AWatcherComesIntoARunningFightAndTheSeekerCameraFollowsAPlayer()
    {
        // Bob's room with Carol is fighting
        Peer bob = Peer("bob"), carol = Peer("carol");
        bob.Send(new CsCreateRoom(2));
        int roomid = bob.Expect<ScCreateRoomRes>().roomid;
        carol.Send(new CsJoinRoom(roomid, ""));
        carol.Send(new CsSetReadyState(1, roomid));
        bob.Expect<ScSyncPlayerFlag>(f => f.roleid == carol.RoleId);
        bob.Send(new CsSetReadyState(1, roomid));
        RoomLink(bob);
        RoomLink(carol).Expect<ScRoundStart>();

        // Alice watches it: ready, she comes into the fight with nobody of her own
        FightManager.WatchRoom(roomid, "");
        TickUntil(() => CurrentRoom.instance.isObserver && CurrentRoom.instance.roomInfo != null);
        FightManager.WatchReady(roomid, 1);
        TickUntil(() => ClientManager.AllPlayers.Length == 2 && WindowMgr.current is BattleDeath, 30000);
        Assert.Null(ClientManager.GetUser());

        // the death window's forward button sets the seeker camera on a player, whom it follows as he moves
        ((BattleDeath)WindowMgr.current).View(true);
        TickUntil(() => ASeeker.Target != null && ASeeker.SeekerCamera.gameObject.activeInHierarchy);
        Warrior followed = ASeeker.Target;
        Report(followed.roleid == bob.RoleId ? bob : carol, new Vector3(3, 0, 15));
        TickUntil(() => (followed.transform.position - new Vector3(3, 0, 15)).magnitude < 0.5f
            && (ASeeker.SeekerCamera.transform.position - followed.transform.position).magnitude < 2f);
    }
}
