using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Rankings, medals and rank levels against the game-server stand-in started in-process: the real
/// GsServer logged in as one of the roles it holds, the main UI the host builds, and the ranking and
/// card windows driven by clicks.
/// </summary>
[Collection("Game")]
public class RankTests : StandInTests
{
    public RankTests() : base(settings => settings.ChartPageSize = 2)
    {
        LoadTables();
        using (var file = File.OpenRead(Path.Combine(AssetLoader.resourceRoot, "Text.bytes")))
            TextPool.Load((TextMgr)new BinaryFormatter().Deserialize(file));
    }

    /// <summary>A role the stand-in holds, made as a client's role creation makes it.</summary>
    Role Seed(string account, string name)
    {
        bool created;
        Account a = server.Authenticate(account, "pw", out created);
        Assert.Equal(0, server.CreateRole(a, new com.syvanex.login.CsCreateRole { name = name, iconid = 1, policeactorid = 1, terristactorid = 3 }));
        return a.role;
    }

    /// <summary>
    /// The test build's login of the account "alice" (its role seeded as Alice), up to the main
    /// window with nothing over it.
    /// </summary>
    void LogIn(Role alice)
    {
        Launched("alice");
        PlayerPrefs.SetInt("TriggerEquip" + alice.id, 1);
        SdkHandler.Instance.SdkLoginSuccess();
        MainWindowShown();
    }

    /// <summary>The tab of that name on the tab bar of the window in front.</summary>
    static GameObject Tab(string name)
    {
        return WindowMgr.current.GetComponentsInChildren<UIImageButton>().First(b => b.name == name).gameObject;
    }

    /// <summary>The items a panel's list shows.</summary>
    static T[] Items<T>(Component panel) where T : Component
    {
        return panel.GetComponentInChildren<UIGrid>().GetComponentsInChildren<T>();
    }

    static string Rows(BaseRankingPanel panel)
    {
        return string.Join(" ", panel.list.grid.GetComponentsInChildren<RankingListItem>().Select(i => i.playerName.text + ":" + i.score.text));
    }

    [Fact]
    public void TheScoreChartPagesTheRolesByPointsWithTheCallersPlaceAndAnEntryOpensItsProfile()
    {
        Seed("carol", "Carol");
        Seed("bob", "Bob");
        Role alice = Seed("alice$cyyd", "Alice");
        foreach (string line in new[] { "points Carol 300", "points Bob 120", "points Alice 50" })
            Assert.True(server.RoleCommand(line));
        LogIn(alice);
        Open("RankingWindow");
        Click(Tab("Score"));
        var panel = Find<ScoreRankingPanel>();
        TickUntil(() => Rows(panel) == "Carol:300 Bob:120" && panel.userRank.text == TextPool.Get(177, 3));
        Assert.Equal("1/2", panel.pageInfo.text);

        Click(panel.next.gameObject);
        TickUntil(() => Rows(panel) == "Alice:50");
        Assert.Equal("2/2", panel.pageInfo.text);
        // past the last page there is nothing to go to
        Assert.False(UICamera.Click(panel.next.gameObject));
        Click(panel.prev.gameObject);
        TickUntil(() => Rows(panel) == "Carol:300 Bob:120");

        var bob = panel.list.grid.GetComponentsInChildren<RankingListItem>()[1];
        ViewManager.RoleInfo = null;
        Click(bob.gameObject);
        TickUntil(() => ViewManager.RoleInfo != null && ViewManager.RoleInfo.name == "Bob");
        Assert.Equal(120, ViewManager.RoleInfo.rankpoint);
    }

    [Fact]
    public void TheFriendsOnlySwitchShowsTheCallerAndHisFriendsOnly()
    {
        Role carol = Seed("carol", "Carol"), bob = Seed("bob", "Bob"), alice = Seed("alice$cyyd", "Alice");
        alice.friends.Add(bob.id);
        bob.friends.Add(alice.id);
        foreach (string line in new[] { "medal Carol 1", "medal Bob 2", "medal Alice 3" })
            Assert.True(server.RoleCommand(line));
        LogIn(alice);
        Open("RankingWindow");
        Click(Tab("Medal"));
        var panel = Find<MedalRankingPanel>();
        TickUntil(() => Rows(panel) == "Carol:1/0/0 Bob:0/1/0");

        Click(panel.friendOnly);
        TickUntil(() => Rows(panel) == "Bob:0/1/0 Alice:0/0/1");
        Assert.Equal("1/1", panel.pageInfo.text);
    }

    [Fact]
    public void TheCardWindowShowsTheLevelAndMedalsTheServerSentAndARaisingSyncShowsTheRankUp()
    {
        Role alice = Seed("alice$cyyd", "Alice");
        foreach (string line in new[] { "medal Alice 1", "medal Alice 3", "medal Alice 3", "exp Alice 350" })
            Assert.True(server.RoleCommand(line));
        LogIn(alice);
        Open("MyCardWindow");
        var archive = Find<ArchiveDetail>();
        TickUntil(() => archive.levelLabel2.text == "LV.2");
        Assert.Equal("Private", archive.levelLabel.text);
        Assert.Equal("350", archive.expLabel.text);
        Assert.Equal(new[] { "1", "0", "2" }, new[] { archive.goldenLabel.text, archive.silverLabel.text, archive.copperLabel.text });

        Click(Tab("Medal"));
        MedalPanel medals = null;
        TickUntil(() => (medals = Find<MedalPanel>()) != null
            && Items<MedalListItem>(medals).Length == 3);
        Assert.Equal(TextPool.Get(198, 3), medals.mendalCount.text);
        Assert.Equal(new[] { "1", "0", "2" }, Items<MedalListItem>(medals).Select(i => i.count.text));

        // the next rank shows how far the role is on its way there
        Click(Tab("Rank"));
        RankPanel ranks = null;
        TickUntil(() => (ranks = Find<RankPanel>()) != null && ranks.gameObject.activeInHierarchy
            && Items<RankListItem>(ranks).Length == 2);
        Click(Tab("Veteran"));
        RankListItem corporal = null;
        TickUntil(() => (corporal = Items<RankListItem>(ranks).FirstOrDefault(i => i.data.rankName == "Corporal")) != null);
        Click(corporal.gameObject);
        var info = Find<RankLevelInfo>();
        Assert.Equal(new[] { "Corporal", "50", "600" }, new[] { info.levelName.text, info.expCurrent.text, info.expDest.text });

        Assert.True(server.RoleCommand("exp Alice 600"));
        TickUntil(() => DialogMgr.currentDialog is LevelUpDialog level && level.medalName.text == "Corporal");
        Assert.Equal(3, UserManager.GetRank());

        // medals won in a row are each announced in turn
        Assert.True(server.RoleCommand("medal Alice 2"));
        Assert.True(server.RoleCommand("medal Alice 1"));
        foreach (string medal in new[] { "Survivor", "Sharpshooter" })
        {
            DialogMgr.Hide(DialogMgr.currentDialog);
            TickUntil(() => DialogMgr.currentDialog is GetMedalDialog shown && shown.medalName.text == medal);
        }
    }
}
