using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using client;
using com.syvanex.fight;
using com.syvanex.gclient;
using com.syvanex.room;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// A room's fight as the program plays it: the game logged in as Alice through the real GsServer,
/// its room started with Bob (a plain link to the game-server stand-in, then to its room server),
/// the level loaded through the GameLoading scene, and the fight played through the real
/// RoomServer, UdpChannel and ClientManager against the stand-in's room server.
/// </summary>
[Collection("Game")]
public partial class OnlineBattleTests : StandInTests
{
    readonly int me;

    // keep-alives often enough that the game's frames, which run ahead of real time, see no silence
    public OnlineBattleTests() : base(settings => settings.KeepAlive = 0.5)
    {
        LoadTables();
        CsRoleMgr.InitInstance();
        CurrentRoom.Reset();
        me = LoggedIn("alice");
    }

    public override void Dispose()
    {
        RoomServer.Instance.Close();
        ThreadSyncher.Pause = false;
        base.Dispose();
        Status.Reset();
        CurrentRoom.Reset();
        RankManager.rankplayers.Clear();
        Config.initGameData(null);
    }

    /// <summary>
    /// Alice's room on line 2 with the others on the other side is started: the game loads the level
    /// and logs in to the room server; each of them logs in with his token over a link of his own.
    /// The room may be set up by Alice before they come. Their links, by role id.
    /// </summary>
    Dictionary<int, Peer> StartFight(Action setUp, params Peer[] others)
    {
        FightManager.CreateRoom(2);
        TickUntil(() => CurrentRoom.instance.roomInfo != null);
        setUp?.Invoke();
        foreach (Peer peer in others)
        {
            peer.Send(new CsJoinRoom(CurrentRoom.instance.id, ""));
            peer.Expect<ScJoinRoomRes>();
            peer.Send(new CsSetReadyState(1, CurrentRoom.instance.id));
            TickUntil(() => CurrentRoom.instance.isReady(peer.RoleId));
        }
        FightManager.Ready(1, CurrentRoom.instance.id);
        Dictionary<int, Peer> links = others.ToDictionary(peer => peer.RoleId, RoomLink);
        TickUntil(() => ClientManager.GetUser() != null && others.All(peer => ClientManager.GetPlayer(peer.RoleId) != null), 30000);
        return links;
    }

    /// <summary>Alice's room started with Bob; his link.</summary>
    Peer StartFight(Peer bob, Action setUp = null)
    {
        return StartFight(setUp, bob)[bob.RoleId];
    }

    /// <summary>The player's link to the room server his room's start sends him to, logged in with his token.</summary>
    Peer RoomLink(Peer player)
    {
        ScLoginRoom login = player.Expect<ScLoginRoom>();
        var link = new Peer(new TcpClient("127.0.0.1", login.port));
        peers.Add(link);
        link.Send(new CsLogin(login.token, "peer", player.RoleId));
        Assert.Equal(ScLoginRet.JOIN_SUCCESS, link.Expect<ScLoginRet>().retcode);
        return link;
    }

    /// <summary>The training rifle's shot on Bob's head: 80 of his 100.</summary>
    void HeadShot(int target)
    {
        Warrior hero = ClientManager.GetUser();
        hero.Shoot(hero.transform.position, Vector3.forward, new List<TargetHit> { new TargetHit(target, 30f, 1, new Vec3(), new Vec3()) });
    }

    [Fact]
    public void BothSpawnOnTheirSidesAndAShotTakesTheTablesDamageUntilItKills()
    {
        Peer bob = Peer("bob");
        Peer link = StartFight(bob);
        Warrior hero = ClientManager.GetUser();
        Assert.Equal(me, hero.roleid);
        Assert.Contains(Level.Instance.PolicePoints, p => (p.position - hero.transform.position).magnitude < 0.5f);
        Assert.Contains(Level.Instance.TerristPoints, p => (p.position - ClientManager.GetPlayer(bob.RoleId).transform.position).magnitude < 0.5f);
        Assert.Equal(me, link.Expect<ScBorn>(b => b.roleid == me).roleid);

        // the training rifle's 40 on the head (coefficient 2), twice: the second kills
        HeadShot(bob.RoleId);
        Assert.Equal(80f, link.Expect<ScShoot>().shoot.targets.Single().hpdamage);
        TickUntil(() => DataPool.GetPlayerData(bob.RoleId).hp == 20f);
        HeadShot(bob.RoleId);
        ScKill kill = link.Expect<ScKill>();
        Assert.Equal(new[] { bob.RoleId, me, Consts.InitialWeapon, ScKill.SHOOT_HEAD }, new[] { kill.roleid, kill.killerid, kill.weaponid, kill.killtype });
        TickUntil(() => DataPool.HeroData.killnum == 1 && !DataPool.IsAlive(bob.RoleId));
        Assert.Equal(1, DataPool.GetPlayerData(bob.RoleId).deathtimes);
    }

    /// <summary>Alice's room fight with Bob to one kill, which her two head shots on him make; his room link.</summary>
    Peer WinFight(Peer bob)
    {
        Peer link = StartFight(bob);
        lock (server.lobby.sync)
            server.fights.Values.Single().killsToWin = 1;
        HeadShot(bob.RoleId);
        TickUntil(() => DataPool.GetPlayerData(bob.RoleId).hp == 20f);
        HeadShot(bob.RoleId);
        return link;
    }

    /// <summary>
    /// The round won by Alice's kill ends the fight: each gets his result by the stand-in's rule
    /// (Alice's win, Bob's loss and his death's wear) credited to his role, and the room is gone.
    /// </summary>
    [Fact]
    public void TheRoundEndsAtItsKillsAndTheGameGoesBackToTheMainUIWithTheResultCreditedToTheRole()
    {
        Peer bob = Peer("bob");
        Peer link = WinFight(bob);
        Assert.Equal(RoomInfo.SIDE_POLISE, link.Expect<ScRoundEnd>().winside);
        link.Expect<ScFightEnd>();
        ScSelfFightDetail lost = bob.Expect<ScSelfFightDetail>();
        Assert.Equal(new[] { 20, 40, 20 }, new[] { lost.exp, lost.money, lost.durableloss[Consts.InitialWeapon] });
        ScFightResult result = bob.Expect<ScFightResult>();
        Assert.Equal(new[] { RoomInfo.SIDE_POLISE, 1, 1 }, new[] { result.winside, result.resulttable[me].killcount, result.resulttable[bob.RoleId].diecount });
        TickUntil(() => Application.loadedLevelName == "MainUI" && DialogMgr.currentDialog is RewardDialog, 30000);
        Assert.True(CurrentRoom.instance.isMyWin);
        Assert.False(RoomServer.Instance.IsConnected);

        ScSelfFightDetail won = CurrentRoom.selfFightDetail;
        Assert.Equal(new[] { 10 * result.resulttable[me].starscore + 50, 2 * won.exp, 10 }, new[] { won.exp, won.money, won.durableloss[Consts.InitialWeapon] });
        var rewards = ((RewardDialog)DialogMgr.currentDialog).rewardPanel;
        TickUntil(() => rewards.exp.text == won.exp + "[80ff80]+0[-]" && UserManager.userInfo.money == server.settings.StartMoney + won.money
            && UserManager.userInfo.pro.exp == won.exp && UserManager.fightStat.killnum == 1 && UserManager.fightStat.roomnum == 1
            && DepotManager.GetDynamic(Consts.InitialWeapon).duration == 990);
        lock (server.lobby.sync)
            Assert.Empty(server.lobby.rooms);
    }

    /// <summary>
    /// The reward dialog's double reward, for Price row 4's gems, credits the fight's experience and
    /// gold once more, and the dialog shows them doubled.
    /// </summary>
    [Fact]
    public void TheRewardDialogsDoubleRewardCreditsTheFightsRewardOnceMore()
    {
        WinFight(Peer("bob"));
        TickUntil(() => DialogMgr.currentDialog is RewardDialog && CurrentRoom.selfFightDetail != null && UserManager.userInfo.pro.exp > 0, 30000);
        ScSelfFightDetail won = CurrentRoom.selfFightDetail;
        var dialog = (RewardDialog)DialogMgr.currentDialog;
        server.SetGems(10);
        TickUntil(() => UserManager.userInfo.gold == 10);
        UICamera.Click(dialog.rewardPanel.dbleReward.gameObject);
        TickUntil(() => UserManager.userInfo.money == server.settings.StartMoney + 2 * won.money && UserManager.userInfo.pro.exp == 2 * won.exp && UserManager.userInfo.gold == 0
            && dialog.rewardPanel.gold.text == 2 * won.money + "[80ff80]+0[-]");
    }

    [Fact]
    public void APlayerWhoQuitsIsGoneFromTheOthersBoardAndTheRoom()
    {
        Peer bob = Peer("bob");
        Peer link = StartFight(bob);
        link.Send(new RoleQuit(bob.RoleId));
        Assert.Equal(bob.RoleId, link.Expect<RoleQuit>().roleid);
        TickUntil(() => ClientManager.GetPlayer(bob.RoleId) == null && DataPool.GetPlayerData(bob.RoleId) == null && !CurrentRoom.instance.isExist(bob.RoleId));
        Assert.Empty(DataPool.GetPlayerDatas(RoomInfo.SIDE_TERRIST));
    }

    [Fact]
    public void ADroppedRoomLinkIsNotTakenBackAndTheGameSaysSoAndGoesBackToTheMainUIOutOfTheRoom()
    {
        StartFight(Peer("bob"));
        server.DropRoomLinks();
        Assert.Equal("The connection to the battle server was lost.", DialogShown<FailedConnectionDialog>().failedContent.text);
        UICamera.Click(DialogMgr.currentDialog.transform.FindChild("Comfirm").gameObject);
        TickUntil(() => Application.loadedLevelName == "MainUI", 30000);
        lock (server.lobby.sync)
            Assert.Empty(server.lobby.rooms);
    }

    [Fact]
    public void TheRobotsOfAMatchAreHandedToAPlayerWhoRunsThem()
    {
        RankManager.Create(eRankType.AI);
        RankManager.Ready();
        TickUntil(() => Level.Instance != null && ClientManager.AllPlayers.Length == 2, 30000);
        Warrior robot = ClientManager.AllPlayers.Single(w => w.roleid != me);
        Assert.True(DataPool.IsRobot(robot.roleid));
        Assert.NotNull(robot.GetComponent<Robot>());
        Assert.Equal(new object[] { "Bot", RoomInfo.SIDE_TERRIST }, new object[] { DataPool.GetPlayerData(robot.roleid).name, DataPool.GetPlayerData(robot.roleid).side });
    }

    [Fact]
    public void AMoveReportedOverUdpMovesThePlayerOnTheOthersScreen()
    {
        Peer bob = Peer("bob");
        StartFight(bob);
        Warrior body = ClientManager.GetPlayer(bob.RoleId);
        // sent again each frame until the room server knows where Alice's own reports come from
        var report = new CsRoleStatusReport(bob.RoleId, new RoleSyncStatus(new Vec4(20000, 0, 0, 0), new Vec3(300, 0, 1500), new Vec3()), 0);
        using (var udp = new UdpClient())
        {
            byte[] frame = FrameReader.Frame(report);
            TickUntil(() =>
            {
                udp.Send(frame, frame.Length, new IPEndPoint(IPAddress.Loopback, server.RoomPort));
                return (body.transform.position - new Vector3(3f, 0f, 15f)).magnitude < 0.5f;
            });
        }
    }

    /// <summary>
    /// A datagram from elsewhere on the game's UDP port is dropped, and the room server's next
    /// sync is still heard.
    /// </summary>
    [Fact]
    public void AStrayDatagramLeavesTheGameHearingTheRoomServer()
    {
        Peer bob = Peer("bob");
        StartFight(bob);
        Warrior body = ClientManager.GetPlayer(bob.RoleId);
        Fight fight;
        lock (server.lobby.sync)
            fight = server.fights.Values.Single();
        TickUntil(() => fight.Get(me).udp != null);
        // the room server hears the last of Alice's reports, which no frame follows
        Thread.Sleep(200);
        using (var udp = new UdpClient())
            udp.Send(new byte[] { 0 }, 1, fight.Get(me).udp);
        Thread.Sleep(200);
        Report(bob, new Vector3(3f, 0f, 15f));
        TickUntil(() => (body.transform.position - new Vector3(3f, 0f, 15f)).magnitude < 0.5f, 5000);
    }
}
