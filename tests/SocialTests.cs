using System;
using System.Linq;
using com.syvanex.chat;
using com.syvanex.friend;
using com.syvanex.user;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Friends, chat and the profile between roles on the stand-in started in-process: the program's
/// own GsServer, managers and MainUI scene are in the game as Alice, and Bob (and Carol) are other
/// clients speaking the protocol on their own links.
/// </summary>
[Collection("Game")]
public partial class SocialTests : StandInTests
{
    readonly Peer bob;
    readonly int aliceId;

    public SocialTests()
    {
        LoadTables();
        using (var alice = new Peer(server.TcpPort, "alice", "Alice", ticks: false))
            aliceId = alice.RoleId;
        bob = Peer("bob", "Bob", ticks: false);
        Launched("alice");
        // already shown the equipping help, which would otherwise pop up
        PlayerPrefs.SetInt("TriggerEquip" + aliceId, 1);
        GsServer.Instance.Login();
        // the notices the main window queues once it has rendered are put away
        MainWindowShown();
    }

    public override void Dispose()
    {
        // the role's friends and blacklist, and its clan, as a next login starts them
        new ScFriendList().run();
        SocietyManager.SocietyInfo = null;
        SocietyManager.SocietyPage = null;
        base.Dispose();
    }

    static bool Shows(string text)
    {
        return UnityEngine.Object.FindObjectsOfType<UILabel>().Any(l => l.text == text);
    }

    /// <summary>
    /// The chat board, opened on the world channel from the brief line, once it shows the lines
    /// kept before (a line coming while it still draws them waits for a drag).
    /// </summary>
    static TalkBoard OpenChat()
    {
        Click(Find<ChatBrief>().bg);
        TickUntil(() => Find<TalkBoard>() != null);
        TalkBoard board = Find<TalkBoard>();
        TickUntil(() => board.list.GetListItems().size == TalkManager.GetMessages(TalkChannel.World).Count);
        return board;
    }

    /// <summary>The board's line of that text; null while none shows it.</summary>
    static TalkContentItem Line(string text)
    {
        return UnityEngine.Object.FindObjectsOfType<TalkContentItem>().FirstOrDefault(l => l.data != null && l.data.content == text);
    }

    /// <summary>
    /// Taps the board's line of that text once it shows, opening what can be done with its talker.
    /// </summary>
    static void ClickLine(string text)
    {
        TickUntil(() => Line(text) != null);
        Click(Line(text).gameObject);
    }

    static void Say(TalkBoard board, string text)
    {
        board.input.input.text = text;
        Click(board.send);
    }

    // ---- friends ----

    [Fact]
    public void AFriendRequestIsForwardedAcceptedAndBothSeeEachOtherOnline()
    {
        FriendManager.Request("Bob");
        ScRequest request = bob.Expect<ScRequest>();
        Assert.Equal(aliceId, request.targetid);
        Assert.Equal("Alice", request.info.name);
        Notified(5250);

        bob.Send(new CsRequestConfirmed(aliceId));
        TickUntil(() => FriendManager.isFriend(bob.RoleId));
        FriendStatus friend = FriendManager.getFriends().Single();
        Assert.Equal("Bob", friend.property.name);
        Assert.True(friend.online);
        ScRequestConfirmed confirmed = bob.Expect<ScRequestConfirmed>();
        Assert.Equal(aliceId, confirmed.targetid);
        Assert.Equal(ScFriendStatus.ONLINE, confirmed.onlinestatus);

        // the friend window lists him online, then offline when he leaves
        WindowMgr.LoadWindow("FriendWindow");
        TickUntil(() => Shows("Bob") && Shows(TextPool.Get(107)));
        bob.Dispose();
        TickUntil(() => !friend.online && Shows(TextPool.Get(108)));
    }

    [Fact]
    public void ARequestToNoSuchRoleAskedTwiceOrToARoleBlacklistingTheAskerIsRefused()
    {
        FriendManager.Request("Nobody");
        Notified(5250 + ScRequestRet.ERR_NOSUCH_USER);

        FriendManager.Request(bob.RoleId);
        bob.Expect<ScRequest>();
        FriendManager.Request(bob.RoleId);
        Notified(5250 + ScRequestRet.ERR_ALREADY_ASKED);

        // blacklisting drops the request, and the blacklisted role may not ask again (the board
        // shows three notices at most)
        bob.Send(new AddBlackList(aliceId));
        Assert.Equal(aliceId, bob.Expect<AddedBlackList>().roleid);
        Callboard.Clear();
        FriendManager.Request(bob.RoleId);
        Notified(5250 + ScRequestRet.ERR_BLACKLIST);
    }

    // ---- chat ----

    [Fact]
    public void TheWorldHearsABoardMessageAWhisperOnlyItsTargetAndNothingEmptyOrTooFastIsSent()
    {
        Peer carol = Peer("carol", "Carol", ticks: false);
        TalkBoard board = OpenChat();
        Say(board, "");
        Say(board, "hello");
        // the first chat the others hear is the second message
        foreach (Peer peer in new[] { bob, carol })
        {
            ChatMessage heard = peer.Expect<ChatMessage>();
            Assert.Equal(aliceId, heard.roleid);
            Assert.Contains("\"hello\"", heard.content);
        }
        TickUntil(() => Shows("hello"));
        Say(board, "again");
        Notified(5175);

        bob.Send(new PrivateMessage("psst", aliceId, "Bob", 0, 0, 0, 0));
        bob.Send(new ChatMessage(bob.RoleId, "after"));
        Assert.Equal("after", ((ChatMessage)carol.Expect<xio.Protocol>(p => p is ChatMessage || p is PrivateMessage)).content);
        Click(board.whisperTab);
        TickUntil(() => Shows("psst"));
        Assert.Equal("Bob", TalkManager.GetMessages(TalkChannel.Whisper).Single().rolename);

        // her whisper back goes to him
        TalkManager.WhisperRole = new TalkPartner { roleid = bob.RoleId, name = "Bob" };
        TalkManager.QueueFPSMsg(new TalkMessage { channel = TalkChannel.Whisper, roleid = aliceId, content = "back" });
        PrivateMessage back = bob.Expect<PrivateMessage>();
        Assert.Equal(new object[] { aliceId, "back" }, new object[] { back.roleid, back.content });
    }

    [Fact]
    public void ATalkerBlacklistedFromHisChatLineIsNoLongerHeardUntilRelieved()
    {
        Peer carol = Peer("carol", "Carol", ticks: false);
        TalkBoard board = OpenChat();
        bob.Send(new ChatMessage(bob.RoleId, "first"));
        ClickLine("first");
        TickUntil(() => ModalMgr.currentDialog is ChatShortcutModal);
        Click(((ChatShortcutModal)ModalMgr.currentDialog).black);
        TickUntil(() => FriendManager.getBlacks().Any(black => black.roleid == bob.RoleId) && Line("first") == null);

        // what he says later does not come; Carol, heard after him, does
        bob.Send(new ChatMessage(bob.RoleId, "second"));
        carol.Expect<ChatMessage>(heard => heard.content == "second");
        carol.Send(new ChatMessage(carol.RoleId, "third"));
        TickUntil(() => Line("third") != null);
        Assert.Null(Line("second"));

        FriendManager.Relieve(bob.RoleId);
        TickUntil(() => !FriendManager.getBlacks().Any());
        bob.Send(new ChatMessage(bob.RoleId, "fourth"));
        TickUntil(() => Line("fourth") != null);
    }

    /// <summary>
    /// A friend's chat line offers the whisper, which opens the chat with him on the friend channel.
    /// </summary>
    [Fact]
    public void AFriendsChatLineWhispersToHimOnTheFriendChannel()
    {
        FriendManager.Request("Bob");
        bob.Expect<ScRequest>();
        bob.Send(new CsRequestConfirmed(aliceId));
        TickUntil(() => FriendManager.isFriend(bob.RoleId));
        OpenChat();
        bob.Send(new ChatMessage(bob.RoleId, "hi friend"));
        ClickLine("hi friend");
        TickUntil(() => ModalMgr.currentDialog is ChatShortcutModal);
        Click(((ChatShortcutModal)ModalMgr.currentDialog).whisper);
        Assert.Equal(TalkChannel.Friend, TalkManager.Channel);
        Assert.Equal(bob.RoleId, TalkManager.TalkerId);
    }

    // ---- the profile ----

    [Fact]
    public void AChatLineShowsItsTalkersProfileAndAnUnknownRoleIsRefused()
    {
        OpenChat();
        bob.Send(new ChatMessage(bob.RoleId, "look at me"));
        ClickLine("look at me");
        TickUntil(() => ModalMgr.currentDialog is ChatShortcutModal);
        Click(((ChatShortcutModal)ModalMgr.currentDialog).check);
        DialogShown<RoleInfoDialog>();
        TickUntil(() => ((RoleInfoDialog)DialogMgr.currentDialog).roleName.text == "Bob");

        ViewManager.View(bob.RoleId + 100);
        Notified(5125);
    }

    [Fact]
    public void ARenameRefusesAnEmptyOrTakenNameOrNoMoneyAndTheHeaderShowsTheNewOne()
    {
        var rename = (RenameDialog)DialogMgr.Load("ChangeName");
        TickUntil(() => rename.gameObject.activeInHierarchy);
        rename.input.text = "";
        Click(rename.confirm);
        Assert.True(Noticed(395));
        rename.input.text = "Bob";
        Click(rename.confirm);
        Notified(5290 + ScChangeName.ERR_DUPLICATENAME);

        // the rename costs the rename card's price, which a role without money is refused
        server.SetMoney(0);
        rename.input.text = "Alicia";
        Click(rename.confirm);
        Notified(5290 + ScChangeName.ERR_NOMONEY);
        server.SetMoney(server.settings.StartMoney);
        Click(rename.confirm);
        TickUntil(() => Find<HeaderMgr>().userInfo.userName.text == "Alicia");
        Assert.Null(DialogMgr.currentDialog);
        Assert.Equal(server.settings.StartMoney - GameData.GetPrice(GameData.instance.getShop(GameData.ITEM_RENAME_ID)), UserManager.userInfo.money);
        bob.Send(new CsGetRoleInfo(aliceId));
        Assert.Equal("Alicia", bob.Expect<ScGetRoleInfo>().name);
    }

    [Fact]
    public void TheGenderGoesWithTheRolesMessagesAndTheChosenHeadToTheHeader()
    {
        TalkBoard board = OpenChat();
        Click(board.gender);
        TickUntil(() => ModalMgr.currentDialog is GenderModal);
        Click(((GenderModal)ModalMgr.currentDialog).male);
        TickUntil(() => UserManager.Gender == CsSetSex.MALE);
        TalkManager.QueueFPSMsg(new TalkMessage { roleid = aliceId, content = "hi" });
        Assert.Contains("\"gender\":0", bob.Expect<ChatMessage>().content);

        var heads = (HeadIconSelectDialog)DialogMgr.Load("ChangeAvatar");
        TickUntil(() => heads.headIconTable.GetListItems().Count == 3 && !heads.waitIcon.activeSelf);
        Click(heads.headIconTable.GetListItems().First.Next.Value.gameObject);
        heads.SendMessage("onConfirm");
        TickUntil(() => Find<HeaderMgr>().userInfo.logo.mainTexture.name.EndsWith("/Icon_Head_2"));
        bob.Send(new CsGetRoleInfo(aliceId));
        Assert.Equal(2, bob.Expect<ScGetRoleInfo>().iconid);
    }
}
