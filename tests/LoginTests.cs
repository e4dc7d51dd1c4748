using System;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.login;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// The login as the program runs it, from the launch scene against the game-server stand-in
/// started in-process: Enter on the server of its list, the account typed into the Login scene,
/// the real GsServer and the scenes the login leads to.
/// </summary>
[Collection("Game")]
public class LoginTests : StandInTests
{
	public LoginTests() : base(settings => settings.KeepAlive = 0.2)
	{
		// the main UI itself is not under test here: a stand-in holds only its modals with the
		// Disconnect modal, left active as the designer does (its Awake hides it)
		Engine.RegisterScene("MainUI", () =>
		{
			var modals = new GameObject("Modals");
			modals.AddComponent<ModalMgr>();
			var disconnect = new GameObject("Disconnect");
			disconnect.transform.parent = modals.transform;
			disconnect.AddComponent<UIPanel>();
			disconnect.AddComponent<DisconnectModal>();
		});
	}

	public override void Dispose()
	{
		StartTests.Settle();
		base.Dispose();
	}

	static bool InScene(string scene)
	{
		return Application.loadedLevelName == scene;
	}

	[Fact]
	public void ANewAccountCreatesItsRoleEntersMainUIAndSurvivesADropButNotALoginElsewhere()
	{
		EnterLoginScene();
		TypeAndLogin("alice", "secret");
		TickUntil(() => InScene("ChooseRole") && Find<CharacterCreater>() != null);

		// an empty name is refused before anything is sent: the form stays unlocked and the notice
		// board shows why
		CharacterCreater creater = Find<CharacterCreater>();
		Assert.True(UICamera.Click(creater.confirm.gameObject));
		Assert.True(creater.confirm.isEnabled);
		Assert.False(UIDimmer.instance.isShowed);
		Assert.True(Noticed(394));

		creater.nameInput.SendMessage("OnInput", "Alice");
		Assert.True(UICamera.Click(creater.confirm.gameObject));
		TickUntil(() => InScene("MainUI"));
		Assert.Equal("Alice", UserManager.UserName);
		Assert.Equal(server.settings.StartMoney, UserManager.userInfo.money);

		// a drop shows the Disconnect modal while the session is logged in again, then hides it
		bool back = false;
		GsServer.Instance.RetrySuccess += () => back = true;
		server.DropConnections();
		TickUntil(() => ModalMgr.currentDialog != null);
		Assert.IsType<DisconnectModal>(ModalMgr.currentDialog);
		Assert.True(ModalMgr.currentDialog.gameObject.activeSelf);
		TickUntil(() => back);
		Assert.True(GsServer.Instance.IsConnected);
		TickUntil(() => ModalMgr.currentDialog == null);

		// a login of the account elsewhere takes the session over; the game's rejoin is refused and
		// the other stays in the game
		int refused = 0;
		GsServer.Instance.LoginFailed += (type, code) => refused = code;
		var other = new Peer(new TcpClient("127.0.0.1", server.TcpPort));
		peers.Add(other);
		other.Send(new CsLogin("secret", "alice$cyyd", 0));
		other.Expect<ScLoginRet>(r => r.retcode == 0);
		TickUntil(() => refused == ScLoginRet.JOIN_FORCE);
		other.Expect<com.syvanex.common.KeepAlive>();
	}

	[Fact]
	public void TheConnectionIsRetriedUntilTheServerListensAndGivenUpAfterTheLastTry()
	{
		new GameObject("ThirdPartyDelegate").AddComponent<DefaultDelegate>();
		new GameObject("ThreadSyncher").AddComponent<ThreadSyncher>();
		int port = StandInServer.FreePort();
		GsServer.Instance.SetHost("127.0.0.1", (short)port);
		SdkHandler.Instance.SdkLoginSuccess();
		Thread.Sleep(100);
		Engine.Tick();
		var late = new StandInServer(new GameServer.Settings { HttpPort = 0, TcpPort = port }) { Log = _ => { } };
		late.Start();
		try
		{
			TickUntil(() => GsServer.Instance.IsConnected);
		}
		finally
		{
			GsServer.Instance.Close();
			late.Stop();
		}

		ConnectionServer.FailedType? failed = null;
		int code = -1;
		GsServer.Instance.LoginFailed += (type, c) => { failed = type; code = c; };
		SdkHandler.Instance.SdkLoginSuccess();
		TickUntil(() => failed != null);
		Assert.Equal(ConnectionServer.FailedType.Connect, failed);
		Assert.Equal(0, code);
	}

	[Fact]
	public void AWrongPasswordShowsTheLoginFailedTextAndRetryLogsIn()
	{
		EnterLoginScene();
		TypeAndLogin("bob", "right");
		TickUntil(() => InScene("ChooseRole"));
		// the link drops during role creation: the game goes back to the Login scene
		server.DropConnections();
		TickUntil(() => InScene("Login") && Find<LoginWindow>() != null);

		TypeAndLogin("bob", "wrong");
		LoginUI panels = Find<LoginUI>();
		TickUntil(() => panels.failedGo.activeSelf);
		Assert.Equal(TextPool.Get(2003), panels.failedInfo.text);
		Assert.NotEmpty(panels.failedInfo.text);

		Assert.True(UICamera.Click(panels.btnRetry));
		Assert.False(panels.failedGo.activeSelf);
		TypeAndLogin("bob", "right");
		TickUntil(() => InScene("ChooseRole"));
	}
}
