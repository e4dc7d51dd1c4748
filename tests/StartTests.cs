using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The start as the program runs it, from the launch scene the host builds: text and config tables,
/// force-update reply, resource update and server list read from a site folder of the test, the
/// login screen up to Enter.
/// </summary>
[Collection("Game")]
public class StartTests : IDisposable
{
	const string Alpha = "29000+127.0.0.1+Alpha+a1+1+0";
	const string Beta = "29001+127.0.0.1+Beta+b1+2+0";

	readonly string dir = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));

	public StartTests()
	{
		Site("forceup/twan", "ok");
		Site("update/files", "");
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(dir, "user"));
		Environment.SetEnvironmentVariable("GAME_RESOURCE_SITE", new Uri(Path.Combine(dir, "site")).AbsoluteUri);
		Engine.Reset();
		Config.initGameData(null);
		DataMaker.Make(AssetLoader.resourceRoot);
	}

	public void Dispose()
	{
		Settle();
		Engine.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
		Environment.SetEnvironmentVariable("GAME_RESOURCE_SITE", null);
		Directory.Delete(dir, true);
	}

	void Site(string path, string content)
	{
		path = Path.Combine(dir, "site", path);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		if (content == null) File.Delete(path);
		else File.WriteAllText(path, content);
	}

	static void TickUntil(Func<bool> done)
	{
		Frames.TickUntil(done, 10000);
	}

	/// <summary>Runs the launch scene until the login screen waits for the player.</summary>
	LoginUI Launch()
	{
		Settle();
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("Launch");
		LoginUI ui = null;
		TickUntil(() => (ui = UnityEngine.Object.FindObjectOfType<LoginUI>()) != null
			&& (ui.enterGameGo.activeSelf || ui.serverListGo.activeSelf || ui.failedGo.activeSelf || ui.annoucePanelGo.activeSelf));
		return ui;
	}

	static readonly FieldInfo loadingTables = typeof(InitializeSystem).GetField("commonResLoading", BindingFlags.NonPublic | BindingFlags.Instance);

	/// <summary>
	/// Once past the resource update, the launch scene loads the config tables on a thread of its own
	/// that no scene change or Engine.Reset stops: ticks until a load under way has ended, so that it
	/// cannot replace the tables of what runs next. Every test that starts the launch scene calls this
	/// before its next Engine.Reset.
	/// </summary>
	public static void Settle()
	{
		var boot = UnityEngine.Object.FindObjectOfType<InitializeSystem>();
		if (boot != null)
			TickUntil(() => !(bool)loadingTables.GetValue(boot));
	}

	static string[] ListedServers(LoginUI ui)
	{
		return ui.serverListMgr.SelectMany(list => list.GetListItems().ToArray()).Select(item => ((ServerListitem)item).serverName.text).ToArray();
	}

	static void Pick(LoginUI ui, string server)
	{
		Assert.True(UICamera.Click(ui.serverListMgr.SelectMany(list => list.GetListItems().ToArray())
			.First(item => item.data.serverName == server).gameObject));
	}

	[Fact]
	public void Start_LoadsTheTablesAndShowsTheServersOfTheList()
	{
		Site("serverlist", Alpha + "\n" + Beta + "\n");
		LoginUI ui = Launch();

		Assert.Equal("Alpha", ui.curServer.text);
		Assert.Equal("Good", ui.serverStatusLabel.text);
		Settle();
		Assert.NotNull(Config.getCfgData<com.syvanex.data.RoleMgr>());
		Assert.Equal(new[] { 1, 2 }, CsRoleMgr.instance.humans.Where(r => r.camp == 1).Select(r => r.id));

		Assert.True(UICamera.Click(ui.enterGameGo));
		TickUntil(() => ListedServers(ui).Length == 2);
		Assert.Equal(new[] { "Alpha", "Beta" }, ListedServers(ui));
	}

	[Fact]
	public void NextStart_RestoresTheLastServer()
	{
		Site("serverlist", Alpha + "\n" + Beta + "\n");
		LoginUI ui = Launch();
		UICamera.Click(ui.enterGameGo);
		TickUntil(() => ListedServers(ui).Length == 2);
		Pick(ui, "Beta");
		Assert.Equal("Beta", ui.curServer.text);

		ui = Launch();

		Assert.True(ui.enterGameGo.activeSelf);
		Assert.Equal("Beta", ui.curServer.text);
		Assert.Equal("Busy", ui.serverStatusLabel.text);
	}

	/// <summary>
	/// A saved server group that the list no longer has is not used: the start shows the list to
	/// choose from.
	/// </summary>
	[Fact]
	public void NextStart_WithASavedGroupBeyondTheList_ShowsTheServers()
	{
		Site("serverlist", Alpha + "\n" + Beta + "\n");
		PlayerPrefs.SetString("currentServer", "a1");
		PlayerPrefs.SetInt("serverGroup", 3);
		PlayerPrefs.Save();
		LoginUI ui = Launch();

		Assert.True(ui.serverListGo.activeSelf);
		TickUntil(() => ListedServers(ui).Length == 2);
		Assert.Equal(new[] { "Alpha", "Beta" }, ListedServers(ui));
	}

	/// <summary>
	/// The login queue shows the place the server last sent, then counts it down; a later place
	/// from the server replaces the counted one.
	/// </summary>
	[Fact]
	public void LoginQueue_ShowsEachPlaceTheServerSends()
	{
		Site("serverlist", Alpha + "\n");
		LoginUI ui = Launch();

		GsServer.Instance.OnWaitingSync(500, 100, 20);
		Assert.True(ui.waitingGo.activeSelf);
		Assert.Equal(TextPool.Get(2028, 500, 100, 20), ui.leftPlayers.text);
		Ticks(15 * 30);

		GsServer.Instance.OnWaitingSync(500, 90, 20);
		Ticks(30);
		int place = int.Parse(System.Text.RegularExpressions.Regex.Match(ui.leftPlayers.text, @"number (\d+)").Groups[1].Value);
		Assert.InRange(place, 80, 90);
	}

	[Fact]
	public void Enter_OnAGoodServer_LogsInThroughTheDelegate()
	{
		Site("serverlist", Alpha + "\n");
		LoginUI ui = Launch();
		Engine.RegisterScene("Login", () => { });

		Assert.True(UICamera.Click(ui.btnEnterGame));
		TickUntil(() => Application.loadedLevelName == "Login");

		Assert.IsType<DefaultDelegate>(ThirdPartyDelegate.Instance);
		Assert.Equal("Alpha", GsServer.Instance.serverName);
	}

	/// <summary>
	/// Enter on a server in maintenance shows the server's own notice, or the default one when the
	/// list gives none, and lets the player choose again instead of logging in.
	/// </summary>
	[Fact]
	public void Enter_OnAServerInMaintenance_ShowsItsNoticeInstead()
	{
		Site("serverlist", "29000+127.0.0.1+Alpha+a1+0+0+Back at noon.\n29001+127.0.0.1+Gamma+g1+0+0\n");
		LoginUI ui = Launch();
		Assert.True(ui.serverListGo.activeSelf);
		TickUntil(() => ListedServers(ui).Length == 2);

		Pick(ui, "Alpha");
		Assert.Equal("Maintenance", ui.serverStatusLabel.text);
		UICamera.Click(ui.btnEnterGame);
		Assert.True(ui.serverMaintainsGo.activeSelf);
		Assert.Equal("Back at noon.", ui.serverMaintainsInfo.text);

		Assert.True(UICamera.Click(ui.reselectServerGo));
		TickUntil(() => ListedServers(ui).Length == 2);
		Pick(ui, "Gamma");
		UICamera.Click(ui.btnEnterGame);
		Assert.Equal(TextPool.Get(2000), ui.serverMaintainsInfo.text);
		Assert.StartsWith("This server is under maintenance", ui.serverMaintainsInfo.text);

		Ticks(10);
		Assert.Equal("Launch", Application.loadedLevelName);
	}

	/// <summary>
	/// A list that is empty or cannot be fetched, with none cached, shows the fetch-failed message;
	/// Retry fetches again.
	/// </summary>
	[Theory]
	[InlineData("")]
	[InlineData(null)]
	public void ServerList_EmptyOrUnreachable_ShowsFetchFailedWithRetry(string list)
	{
		Site("serverlist", list);
		LoginUI ui = Launch();

		Assert.True(ui.failedGo.activeSelf);
		Assert.Equal("Could not fetch the server list. Please check your network and retry.", ui.failedInfo.text);

		Site("serverlist", Alpha + "\n");
		Assert.True(UICamera.Click(ui.btnRetry));
		TickUntil(() => ui.enterGameGo.activeSelf);
		Assert.Equal("Alpha", ui.curServer.text);
	}

	[Fact]
	public void ServerList_Unreachable_FallsBackToTheLastFetchedList()
	{
		Site("serverlist", Alpha + "\n");
		Launch();

		Site("serverlist", null);
		LoginUI ui = Launch();

		Assert.True(ui.enterGameGo.activeSelf);
		Assert.Equal("Alpha", ui.curServer.text);
	}

	[Fact]
	public void ForceUpdate_WithoutAReply_FailsWithRetry()
	{
		Site("serverlist", Alpha + "\n");
		Site("forceup/twan", null);
		LoginUI ui = Launch();

		Assert.True(ui.failedGo.activeSelf);
		Assert.Equal(TextPool.Get(2010), ui.failedInfo.text);

		Site("forceup/twan", "ok");
		UICamera.Click(ui.btnRetry);
		TickUntil(() => ui.enterGameGo.activeSelf);
	}

	/// <summary>
	/// A reply with a version, url and hash: the test build is no Google Play build, so the platform
	/// updater is asked, finds nothing and the start goes on to the server list; a version that is no
	/// number stops the check, which fails with retry.
	/// </summary>
	[Fact]
	public void ForceUpdate_WithAVersion_GoesOnUnlessItIsNoNumber()
	{
		Site("serverlist", Alpha + "\n");
		Site("forceup/twan", "9;http://127.0.0.1/update.apk;abc");
		LoginUI ui = Launch();

		Assert.True(ui.enterGameGo.activeSelf);
		Assert.Equal(9, ThirdPartyDelegate.Instance.version);

		Site("forceup/twan", "v9;http://127.0.0.1/update.apk;abc");
		ui = Launch();

		Assert.True(ui.failedGo.activeSelf);
		Assert.Equal(TextPool.Get(2010), ui.failedInfo.text);
	}

	/// <summary>
	/// A changed file of the update list is downloaded into the update folder, and the player is
	/// asked to restart; a download that does not match its md5 fails the update with its own text.
	/// </summary>
	[Fact]
	public void ResourceUpdate_InstallsChangedFiles_OrFailsOnABadDownload()
	{
		Site("serverlist", Alpha + "\n");
		Site("update/Extra.bytes", "new data");
		Site("update/files", Md5("other data") + "  Extra.bytes\n");
		LoginUI ui = Launch();

		Assert.True(ui.failedGo.activeSelf);
		Assert.Equal("The update download failed. Please check your network and retry.", ui.failedInfo.text);
		string installed = Path.Combine(AssetLoader.persistentDataPath, "res", "Extra.bytes");
		Assert.False(File.Exists(installed));

		Site("update/files", Md5("new data") + "  Extra.bytes\n");
		UICamera.Click(ui.btnRetry);
		TickUntil(() => ui.annoucePanelGo.activeSelf);

		Assert.Equal("new data", File.ReadAllText(installed));
		Assert.Contains("restart", ui.dragableLabel.label.text);
	}

	static string Md5(string text)
	{
		using (var md5 = MD5.Create())
			return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
	}
}
