using System.Linq;
using com.syvanex.chat;
using com.syvanex.society;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Clans between Alice (the program's SocietyManager, clan window and dialogs) and the other
/// clients on the stand-in.
/// </summary>
public partial class SocialTests
{
    /// <summary>The clan a client founds for game gold, once the stand-in has answered.</summary>
    static int Found(Peer peer, string name)
    {
        peer.Send(new CsCreate(name, 1, 1, CsCreate.TYPE_GOLD));
        return peer.Expect<ScCreateRet>().id;
    }

    /// <summary>Bob asks to join Alice's clan, and she accepts in the request dialog.</summary>
    void TakeInBob(int clan)
    {
        bob.Send(new CsJoin(clan));
        // A retcode of 0 means the request was taken. It must then reach Alice as a
        // NewMemberGuildDialog naming Bob, and confirming it must tell Bob he joined and bring her
        // count to 2.
        Assert.Equal(0, bob.Expect<ScJoinRet>().retcode);
        TickUntil(() => DialogMgr.currentDialog is NewMemberGuildDialog && Shows("Bob"));
        Click(((NewMemberGuildDialog)DialogMgr.currentDialog).confirm);
        bob.Expect<ScJoinedBySociety>();
        TickUntil(() => SocietyManager.SocietyInfo.membercount == 2);
    }

    /// <summary>The duty shown on the member panel's row of that member; null while none shows him.</summary>
    static string Duty(string member)
    {
        // Scans every ClanMemberListItem in the scene and skips rows that have no data yet, so a
        // member with no row gives null.
        var row = Object.FindObjectsOfType<ClanMemberListItem>().FirstOrDefault(r => r.data != null && r.data.name == member);
        return row != null ? row.job.text : null;
    }

    [Fact]
    public void AClanListedToARoleWhoAsksTakesHimInWhenItsCaptainAccepts()
    {
        int wolves = Found(bob, "Wolves");
        SocietyManager.SocietyList(0);
        TickUntil(() => SocietyManager.SocietyPage != null);
        // Single requires Bob's clan to be the only one listed, with Bob as owner and one member.
        SocietyBriefInfo listed = SocietyManager.SocietyPage.societylist.Single();
        Assert.Equal(new object[] { wolves, "Wolves", "Bob", 1 }, new object[] { listed.id, listed.name, listed.ownername, listed.count });

        SocietyManager.Join(wolves);
        // The first Join sends a request that Bob receives with Alice's id. A second Join while it
        // is pending is answered with notice 5200 plus ERR_REQUESTED.
        Notified(5200);
        Assert.Equal(aliceId, bob.Expect<ScNewMemberRequest>().id);
        SocietyManager.Join(wolves);
        Notified(5200 + ScJoinRet.ERR_REQUESTED);

        // Bob, as captain, admits Alice, which brings the clan to two members on her side.
        bob.Send(new CsAlowJoin(aliceId));
        TickUntil(() => SocietyManager.HasJoin());
        Assert.Equal("Wolves", SocietyManager.SocietyInfo.name);
        Assert.Equal(2, SocietyManager.SocietyInfo.membercount);
        Assert.Equal(aliceId, bob.Expect<ScNewMemberJoin>().id);
    }

    [Fact]
    public void FoundingAClanTakesItsPriceAndIsRefusedWithoutTheMoneyOrForATakenName()
    {
        Found(bob, "Wolves");
        // Paying in gems is refused with notice 5223, and reusing Bob's clan name is refused with
        // notice 5222; neither leaves Alice in a clan.
        SocietyManager.Create("Bears", 1, 1, CsCreate.TYPE_GEM);
        Notified(5223);
        SocietyManager.Create("Wolves", 1, 1, CsCreate.TYPE_GOLD);
        Notified(5222);
        Assert.False(SocietyManager.HasJoin());

        int money = UserManager.GetMoney();
        SocietyManager.Create("Bears", 2, 1, CsCreate.TYPE_GOLD);
        TickUntil(() => SocietyManager.SocietyInfo != null && SocietyManager.SocietyInfo.name == "Bears");
        Assert.True(SocietyManager.HasJoin());
        Assert.Equal(new[] { aliceId, 2 }, new[] { SocietyManager.SocietyInfo.owner, SocietyManager.SocietyInfo.icon });
        // The gold is read before founding, and the wait requires exactly the gold of price entry
        // 12 to be taken off.
        TickUntil(() => UserManager.GetMoney() == money - GameData.instance.getPrice(12).gold);
    }

    [Fact]
    public void TheCaptainGivesADutyAndPutsOutWhileTheNoticeAndClanChatReachTheMembersOnly()
    {
        // Carol stays outside the clan, so she shows what clan messages don't reach.
        Peer carol = Peer("carol", "Carol", ticks: false);
        SocietyManager.Create("Bears", 1, 1, CsCreate.TYPE_GOLD);
        TickUntil(() => SocietyManager.HasJoin());
        // Once Alice has founded a clan, her role's teamid holds its id.
        TakeInBob(UserManager.userInfo.pro.teamid);
        ClanWindow.panelType = ClanWindow.PanelType.ClanTab;
        WindowMgr.LoadWindow("NewClanWindow");
        // Loads the member window and waits until both rows show their first duty texts. Bob's row
        // must later switch to text 5301 once he is ADMIN_ASSISTANT.
        TickUntil(() => Duty("Alice") == TextPool.Get(5300) && Duty("Bob") == TextPool.Get(5306));

        SocietyManager.SignDuty(bob.RoleId, ScSocietyInfo.ADMIN_ASSISTANT);
        // SignDuty reaches Bob as ScRemoveAsign carrying his new member type.
        Assert.Equal(ScSocietyInfo.ADMIN_ASSISTANT, bob.Expect<ScRemoveAsign>().membertype);
        TickUntil(() => Duty("Bob") == TextPool.Get(5301));
        // an assistant may not put out his captain
        bob.Send(new CsKickout(aliceId));
        Assert.Equal(ScKickoutRet.ERR_AUTH, bob.Expect<ScKickoutRet>().retcode);

        SocietyManager.ChangeNotice("Meet at nine");
        Assert.Equal("Meet at nine", bob.Expect<ChangeNotice>().info);
        TalkManager.QueueFPSMsg(new TalkMessage { channel = TalkChannel.Society, roleid = aliceId, content = "clan only" });
        Assert.Contains("clan only", bob.Expect<ChatMessageInSociety>().content);
        // Carol sends a world message and takes the first message of either kind. Getting her own
        // ChatMessage back, with no ChatMessageInSociety before it, shows that the clan message
        // sent earlier never reached her.
        carol.Send(new ChatMessage(carol.RoleId, "world"));
        Assert.IsType<ChatMessage>(carol.Expect<xio.Protocol>(p => p is ChatMessage || p is ChatMessageInSociety));
        TickUntil(() => TalkManager.GetMessages(TalkChannel.Society).Any(m => m.content == "clan only"));

        SocietyManager.Kickout(bob.RoleId, "Bob");
        Assert.Equal(bob.RoleId, bob.Expect<ScQuit>().id);
        // Bob is told with his own id, then his row goes from Alice's window and the count returns
        // to 1.
        TickUntil(() => Duty("Bob") == null && SocietyManager.SocietyInfo.membercount == 1);
    }

    [Fact]
    public void AMemberLeavesAndALeavingCaptainHandsTheClanToTheMemberLeft()
    {
        int wolves = Found(bob, "Wolves");
        SocietyManager.Join(wolves);
        bob.Expect<ScNewMemberRequest>();
        bob.Send(new CsAlowJoin(aliceId));
        TickUntil(() => SocietyManager.HasJoin());

        // Bob, who founded the clan, leaves, and the clan must pass to Alice as the only member
        // left.
        bob.Send(new CsQuit());
        Assert.Equal(bob.RoleId, bob.Expect<ScQuit>().id);
        TickUntil(() => SocietyManager.SocietyInfo.owner == aliceId && SocietyManager.SocietyInfo.membercount == 1);

        SocietyManager.Quit();
        // Alice leaves as the last member: her SocietyInfo is cleared and notice 5212 shows. Bob's
        // list request then returns no clans, so the emptied clan no longer exists.
        TickUntil(() => !SocietyManager.HasJoin() && SocietyManager.SocietyInfo == null && Noticed(5212));
        bob.Send(new CsSocietyList(0, ""));
        Assert.Empty(bob.Expect<ScSocietyList>().societylist);
    }
}
