// The lobby's features on the real GsServer: each request a manager sends is read off the socket
// by a listener standing in for the game server, whose replies travel back through
// ConnectionObject, CodecManager and ThreadSyncher to their process().
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.chat;
using com.syvanex.equip;
using com.syvanex.fight;
using com.syvanex.friend;
using com.syvanex.item;
using com.syvanex.room;
using com.syvanex.shop;
using com.syvanex.society;
using com.syvanex.user;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

[Collection("Game")]
public class LobbyFeatureTests : IDisposable
{
    const int RoleId = 7;
    readonly string dir = Path.Combine(Path.GetTempPath(), "lobby-features-" + Guid.NewGuid().ToString("N"));
    readonly TcpListener listener;
    readonly Peer game;

    public LobbyFeatureTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        CodecManager.Init();
        new GameObject("ThreadSyncher").AddComponent<ThreadSyncher>();

        new ScUserInfo(RoleId, new Property { name = "Alice", rank = 50, vipstatus = 2 }).run();
        new ScAcountSync(20, 1000, 5).run();

        int port = StandInServer.FreePort();
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        GsServer.Instance.SetHost("127.0.0.1", (short)port);
        GsServer.Instance.Login();
        var accepting = listener.AcceptTcpClientAsync();
        TickUntil(() => accepting.IsCompleted && GsServer.Instance.IsConnected);
        game = new Peer(accepting.Result);
    }

    public void Dispose()
    {
        GsServer.Instance.Close();
        listener.Stop();
        Engine.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    static void TickUntil(Func<bool> done)
    {
        Frames.TickUntil(done, 10000);
    }

    /// <summary>
    /// The next request the client sent, which must be a T.
    /// </summary>
    T Expect<T>() where T : xio.Protocol
    {
        return Assert.IsType<T>(game.Expect<xio.Protocol>());
    }

    void NothingSent()
    {
        Ticks(5);
        Thread.Sleep(50);
        Assert.Equal(0, game.Waiting);
    }

    void Send(xio.Protocol p)
    {
        game.Send(p);
    }

    /// <summary>
    /// The server's reply, run by the client once it arrived.
    /// </summary>
    void Reply(xio.Protocol p, Func<bool> arrived)
    {
        Send(p);
        TickUntil(arrived);
    }

    // ---- shop and depot ----

    [Fact]
    public void ABoughtItemComesIntoTheDepotAndThePursesFollow()
    {
        int bought = 0;
        LinkedList<Item> added = null;
        Action<int> onBought = id => bought = id;
        Action<LinkedList<Item>> onAdded = items => added = items;
        DepotManager.onBuySuccess += onBought;
        DepotManager.onPackageAdded += onAdded;
        try
        {
            DepotManager.SendBuy(301);
            Assert.Equal(301, Expect<CsBuy>().id);

            Reply(new ScPackageSync(ScPackageSync.SYNC_ADD, new LinkedList<Item>(new[] { new Item(1501, 0, 0, 1, 100) })), () => added != null);
            Reply(new ScBuyRet(301, ScBuyRet.SUCCESS, 0, 10, 0), () => bought == 301);
            Reply(new ScAcountSync(10, 1000, 5), () => UserManager.GetGem() == 10);
            Assert.True(DepotManager.Contains(1501));
            Assert.Equal(1501, added.First.Value.id);

            // a full sync replaces the package and is no purchase
            added = null;
            Reply(new ScPackageSync(ScPackageSync.SYNC_ALL, new LinkedList<Item>(new[] { new Item(1502, 0, 0, 1, 100) })), () => !DepotManager.Contains(1501));
            Assert.Null(added);
        }
        finally
        {
            DepotManager.onBuySuccess -= onBought;
            DepotManager.onPackageAdded -= onAdded;
        }
    }

    // ---- chat ----

    [Fact]
    public void AWorldMessageGoesOutWithItsSenderAndComesBackAsAWorldMessage()
    {
        TalkMessage heard = null;
        Action<TalkMessage> onWorld = msg => heard = msg;
        TalkManager.WorldMessage += onWorld;
        try
        {
            TalkManager.QueueFPSMsg(new TalkMessage { channel = TalkChannel.World, roleid = RoleId, rolename = "Alice", vip = 2, content = "hi all" });
            ChatMessage sent = Expect<ChatMessage>();
            Assert.Equal(RoleId, sent.roleid);

            // the server hands the message to everyone as it came
            Reply(new ChatMessage(sent.roleid, sent.content), () => heard != null);
            Assert.Equal("Alice", heard.rolename);
            Assert.Equal(2, heard.vip);
            Assert.Equal("hi all", heard.content);
            Assert.Equal(TalkChannel.World, heard.channel);

            // a message the server wrote itself is shown as it is
            heard = null;
            Reply(new ChatMessage(0, "server says"), () => heard != null);
            Assert.Equal("server says", heard.content);
            Assert.Equal(string.Empty, heard.rolename);
        }
        finally
        {
            TalkManager.WorldMessage -= onWorld;
        }
    }

    [Fact]
    public void AMessageWithinTheCooldownIsRefusedAndAPrivateOneGoesToTheTalker()
    {
        TalkManager.QueueFPSMsg(new TalkMessage { channel = TalkChannel.World, roleid = RoleId, content = "one" });
        Expect<ChatMessage>();
        Assert.True(TalkManager.InCD("two"));

        Ticks(100);
        Assert.False(TalkManager.InCD("two"));
        TalkManager.WhisperRole = new TalkPartner { roleid = 9, name = "Bob" };
        TalkManager.QueueFPSMsg(new TalkMessage { channel = TalkChannel.Whisper, roleid = RoleId, rolename = "Alice", content = "psst" });
        var whisper = Expect<com.syvanex.chat.PrivateMessage>();
        Assert.Equal(9, whisper.roleid);
        Assert.Equal("psst", whisper.content);
    }

    [Fact]
    public void BlacklistingATalkerAndRelievingHimFollowTheServer()
    {
        FriendStatus changed = null;
        bool added = false;
        Action<FriendStatus, bool> onChanged = (status, isAdded) => { changed = status; added = isAdded; };
        FriendManager.onBlackListChanged += onChanged;
        try
        {
            TalkManager.Black(9);
            Assert.Equal(9, Expect<AddBlackList>().roleid);
            Reply(new AddedBlackList(9, new Property { name = "Bob" }), () => changed != null);
            Assert.True(added);
            Assert.Contains(FriendManager.getBlacks(), b => b.roleid == 9);

            changed = null;
            FriendManager.Relieve(9);
            Assert.Equal(9, Expect<RemoveBlackList>().roleid);
            Reply(new RemoveBlackList(9), () => changed != null);
            Assert.False(added);
            Assert.Empty(FriendManager.getBlacks());
        }
        finally
        {
            FriendManager.onBlackListChanged -= onChanged;
        }
    }

    // ---- slot machine and research points ----

    [Fact]
    public void TheSlotMachineSpinsTheServersReelsAddsOneAndTakesThePoints()
    {
        int[] reels = null;
        int extra = 0, won = -1, points = -1;
        Action<int, int, int> onThrice = (a, b, c) => reels = new[] { a, b, c };
        Action<int> onExtra = v => extra = v;
        Action<int> onEnd = v => won = v;
        Action<int> onPoints = v => points = v;
        Strengthener.ThriceSlot += onThrice;
        Strengthener.ExtraSlot += onExtra;
        Strengthener.SlotEnd += onEnd;
        Strengthener.StudyPoint += onPoints;
        try
        {
            Reply(new ScAcountSync(20, 1000, 500), () => UserManager.GetHornor() == 500);
            Strengthener.ResetBet();
            Strengthener.DoStake(CsSlotMachineStart.TYPE_HONOR, Strengthener.PriceHonor);
            Assert.True(Strengthener.GoStart(1, true));
            CsSlotMachineStart start = Expect<CsSlotMachineStart>();
            Assert.Equal(CsSlotMachineStart.TYPE_HONOR, start.moneytype);
            Assert.Equal(1, start.multiple);

            Reply(new ScSlotMachineStart(1, new List<int> { 3, 3, 5 }), () => reels != null);
            Assert.Equal(new[] { 3, 3, 5 }, reels);
            Assert.Equal(2, Strengthener.GetSames(3));
            Assert.True(Strengthener.HasPair(3));
            Assert.False(Strengthener.HasPair(5));

            Strengthener.GoExtra();
            Expect<CsSlotMachineAdd>();
            Reply(new ScSlotMachineAdd(3, 2), () => extra == 3);
            Assert.Equal(3, Strengthener.GetSames(4));
            Assert.Equal(2, Strengthener.AppSurplus);

            Strengthener.GoEnd();
            Expect<CsSlotMachineEnd>();
            Reply(new ScSlotMachineEnd(1000), () => won == 1000);
            Reply(new ScStudyPointSync(1000), () => points == 1000);
            Assert.Equal(1000, Strengthener.studyPoint);
        }
        finally
        {
            Strengthener.ThriceSlot -= onThrice;
            Strengthener.ExtraSlot -= onExtra;
            Strengthener.SlotEnd -= onEnd;
            Strengthener.StudyPoint -= onPoints;
        }
    }

    [Fact]
    public void AStakeThatCannotBePaidSpinsNothingAndARefusedSpinEndsTheRun()
    {
        int ended = -1;
        Action<int> onEnd = v => ended = v;
        Strengthener.SlotEnd += onEnd;
        try
        {
            // 5 honor cannot pay a stake of 100
            Strengthener.ResetBet();
            Assert.False(Strengthener.GoStart(10, true));
            NothingSent();

            Strengthener.DoStake(CsSlotMachineStart.TYPE_RMB, 10);
            Assert.Equal(10, Strengthener.multiple);
            Assert.True(Strengthener.GoStart(10, true));
            Assert.True(Strengthener.Mutiple);
            Expect<CsSlotMachineStart>();
            Reply(new ScSlotMachineFailRes(ScSlotMachineFailRes.ERR_NORMB), () => ended == 0);
            Assert.Equal(0, Strengthener.MultiTimes);
            Assert.False(Strengthener.Mutiple);
        }
        finally
        {
            Strengthener.SlotEnd -= onEnd;
        }
    }

    // ---- gacha ----

    [Fact]
    public void AnHonorDrawHandsThePrizesToThePrizeDialogAndARefusedOneUnlocksTheWindow()
    {
        IList<int> prizes = null;
        int told = 0;
        Action<IList<int>> onPrize = list => { prizes = list; told++; };
        ActivityManager.GachaPrize += onPrize;
        try
        {
            ActivityManager.HonorGacha(10, false);
            Assert.Equal(10, Expect<CsHonorGacha>().multiple);
            Reply(new ScGachaResult(new List<int> { 11, 12 }, new List<int> { 1, 2 }), () => told == 1);
            Assert.Equal(new[] { 11, 12 }, prizes);
            Assert.Equal(GachaType.Low, ActivityManager.GachaTypeing);
            Assert.Equal(new[] { 11, 12 }, GachaPrizeDialog.itemids);
            Assert.Equal(new[] { 1, 2 }, GachaPrizeDialog.itemstates);

            ActivityManager.GemGacha(1, true);
            Expect<CsGemGacha>();
            Assert.True(ActivityManager.GachaAgaining);
            Reply(new ScGachaFailRes(ScGachaFailRes.ERR_NO_GEM), () => told == 2);
            Assert.Null(prizes);
            Assert.False(ActivityManager.GachaAgaining);
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
        }
    }

    // ---- rooms ----

    [Fact]
    public void ACreatedRoomIsEnteredAndShowsThePlayersTheServerSyncs()
    {
        int joined = 0, changed = 0;
        Action onJoined = () => joined++;
        Action onChanged = () => changed++;
        FightManager.onJoinSuccess += onJoined;
        FightManager.onRoomInfoChanged += onChanged;
        try
        {
            CurrentRoom.Reset();
            FightManager.CreateRoom(1);
            Assert.Equal(1, Expect<CsCreateRoom>().line);
            Reply(new ScCreateRoomRes(42), () => joined == 1);
            Assert.Equal(42, CurrentRoom.instance.id);
            Assert.True(CurrentRoom.instance.isOwner(RoleId));

            var players = new Dictionary<int, PlayerInfo>
            {
                { RoleId, new PlayerInfo(new Property { name = "Alice" }, new Dictionary<int, SubjoinMap>(), 0, RoomInfo.SIDE_POLISE) },
                { 8, new PlayerInfo(new Property { name = "Carl" }, new Dictionary<int, SubjoinMap>(), PlayerInfo.READY, RoomInfo.SIDE_TERRIST) }
            };
            var info = new RoomInfo(1, 3, RoomInfo.MODE_TEAMMATCH, 0, 8, RoomInfo.FLAG_PASSWORD, "Alice's room");
            Reply(new ScSyncRoomInfo(info, RoleId, players), () => changed == 1);
            CurrentRoom room = CurrentRoom.instance;
            Assert.Equal(3, room.mapid);
            Assert.Equal("Alice's room", room.Title);
            Assert.True(room.Locked);
            Assert.True(room.IsBothSides);
            Assert.Equal(RoomInfo.SIDE_POLISE, room.selfSide);
            Assert.Equal(8, room.GetPlayers(RoomInfo.SIDE_TERRIST).First.Value.roleid);
            Assert.True(room.IsMatchable);
            Assert.True(room.IsReadyExcept(RoleId));
            Assert.False(room.isReady(RoleId));

            FightManager.Ready(1, room.id);
            CsSetReadyState ready = Expect<CsSetReadyState>();
            Assert.Equal(1, ready.ready);
            Assert.Equal(42, ready.roomid);
            Reply(new ScSyncPlayerFlag(PlayerInfo.READY, RoomInfo.SIDE_POLISE, RoleId), () => changed == 2);
            Assert.True(room.isReady(RoleId));
        }
        finally
        {
            FightManager.onJoinSuccess -= onJoined;
            FightManager.onRoomInfoChanged -= onChanged;
        }
    }

    [Fact]
    public void AQuickJoinThatFailsIsToldSilentlyAndAKickoutLeavesTheRoom()
    {
        int failed = 0, kicked = 0;
        Action onFailed = () => failed++;
        Action onKicked = () => kicked++;
        FightManager.onJoinFailed += onFailed;
        FightManager.onKickout += onKicked;
        try
        {
            CurrentRoom.Reset();
            FightManager.JoinRoom(5, false);
            CsJoinRoom join = Expect<CsJoinRoom>();
            Assert.Equal(5, join.roomid);
            Reply(new ScJoinRoomRes(5, ScJoinRoomRes.ERROR_FULL), () => failed == 1);
            Assert.Equal(0, CurrentRoom.instance.id);

            FightManager.JoinRoom(6, true);
            Expect<CsJoinRoom>();
            Reply(new ScJoinRoomRes(6, 0), () => CurrentRoom.instance.id == 6);
            Reply(new ScKickout(6), () => kicked == 1);
            Assert.Equal(0, CurrentRoom.instance.id);
        }
        finally
        {
            FightManager.onJoinFailed -= onFailed;
            FightManager.onKickout -= onKicked;
        }
    }

    // ---- clans ----

    [Fact]
    public void TheClanListAsksAPageAndAJoinRequestIsAnsweredOnce()
    {
        int pages = 0, requests = 0;
        Action onPage = () => pages++;
        Action onRequest = () => requests++;
        SocietyManager.onPageChanged += onPage;
        SocietyManager.onRequestChanged += onRequest;
        try
        {
            SocietyManager.SocietyList(2);
            CsSocietyList list = Expect<CsSocietyList>();
            Assert.Equal(2, list.pageindex);
            var clans = new LinkedList<SocietyBriefInfo>();
            clans.AddLast(new SocietyBriefInfo { id = 3, name = "Owls" });
            Reply(new ScSocietyList(2, 5, clans), () => pages == 1);
            Assert.Equal("Owls", SocietyManager.SocietyPage.societylist.First.Value.name);
            Assert.Null(SocietyManager.SearchClanName);

            SocietyManager.GetSocietyPage("Owls");
            Assert.Equal("Owls", Expect<CsSocietyList>().name);
            Assert.Equal("Owls", SocietyManager.SearchClanName);

            Reply(new ScNewMemberRequest(9, new Property { name = "Bob" }), () => requests == 1);
            Assert.True(SocietyManager.HasRequest);
            SocietyManager.Refuse(9);
            Assert.Equal(9, Expect<CsRefuseJoin>().roleid);
            Assert.False(SocietyManager.HasRequest);
            // the request is gone: refusing again changes nothing more
            SocietyManager.Refuse(9);
            Expect<CsRefuseJoin>();
            Assert.Equal(2, requests);
        }
        finally
        {
            SocietyManager.onPageChanged -= onPage;
            SocietyManager.onRequestChanged -= onRequest;
        }
    }

    // ---- notices ----

    [Fact]
    public void TheServersNoticesAreAskedOnceAndKeptUntilTakenAway()
    {
        int loaded = 0;
        Action onLoaded = () => loaded++;
        NoticeManager.NoticeLoaded += onLoaded;
        try
        {
            Send(new ScActivityNoticeInfo(new LinkedList<int>(new[] { 5, 6 })));
            Reply(new ScGetActivityNotice(5, "Event", "Double honor", "All weekend", 1, 1, 0, 3), () => loaded == 1);
            Assert.Equal("Double honor", NoticeManager.dynamicNotices[5].title);

            // the dialog opening asks only the notice still missing, and rebuilds its list once
            Assert.True(NoticeManager.RequestDynmic(false));
            Assert.Equal(new[] { 6 }, Expect<CsGetActivityNotice>().noticeids);
            Assert.False(NoticeManager.RequestDynmic(false));
            Expect<CsGetActivityNotice>();

            Reply(new ScRemoveActivityNotice(5), () => loaded == 2);
            Assert.Empty(NoticeManager.dynamicNotices);
            Assert.True(NoticeManager.RequestDynmic(false));
        }
        finally
        {
            NoticeManager.NoticeLoaded -= onLoaded;
        }
    }
}

/// <summary>
/// Dialogs shown through the real DialogMgr and UIWindow in a scene of their own.
/// </summary>
[Collection("Game")]
public class LobbyDialogTests : IDisposable
{
    public LobbyDialogTests()
    {
        Engine.Reset();
        Engine.RegisterScene("Dialogs", () =>
        {
            var root = new GameObject("Dialogs");
            root.AddComponent<UIRoot>();
            root.AddComponent<DialogMgr>();
            Dialog<ConfirmJoin>("First", root);
            Dialog<GachaListDialog>("Second", root);
        });
        Application.LoadLevel("Dialogs");
        Engine.Tick();
    }

    static void Dialog<T>(string name, GameObject root) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = root.transform;
        go.SetActive(false);
        go.AddComponent<UIPanel>();
        go.AddComponent<T>();
    }

    public void Dispose()
    {
        Engine.Reset();
    }

    [Fact]
    public void AClosedDialogFadesOutBeforeTheQueuedOneFadesInAndIsToldItIsShown()
    {
        Dialog first = DialogMgr.Load("First");
        Dialog second = DialogMgr.queueDialog("Second");
        GachPrizeMgr prizes = ((GachaListDialog)second).prizes;
        UIPanel panel = first.GetComponent<UIPanel>();
        Engine.Tick();
        Assert.InRange(panel.alpha, 0.01f, 0.99f);
        for (int i = 0; i < 10 && panel.alpha < 1f; i++)
            Engine.Tick();

        DialogMgr.Hide(first);
        Engine.Tick();
        // still fading out: the queued dialog waits
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        for (int i = 0; i < 10 && !second.gameObject.activeSelf; i++)
            Engine.Tick();
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.gameObject.activeSelf);
        Assert.Same(second, DialogMgr.currentDialog);

        // told it is shown only once faded in
        Assert.Null(prizes.dataArray);
        for (int i = 0; i < 10 && second.GetComponent<UIPanel>().alpha < 1f; i++)
            Engine.Tick();
        Engine.Tick();
        Assert.NotNull(prizes.dataArray);

        // the second one closes too (it was never stuck behind the first)
        DialogMgr.Hide(second);
        Assert.True(DialogMgr.IsEmpty);
        for (int i = 0; i < 10 && second.gameObject.activeSelf; i++)
            Engine.Tick();
        Assert.False(second.gameObject.activeSelf);
    }
}
