using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
}
