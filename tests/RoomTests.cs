using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using com.syvanex.fight;
using com.syvanex.room;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Rooms and matches as the program plays them: the game logged in as Alice through the real
/// GsServer, FightManager, RankManager and VoteManager, against the game-server stand-in started
/// in-process, with the other players as plain links to it (Peer). A started room sends its members
/// to the room-port setting, where a listener stands in for the room server.
/// </summary>
[Collection("Game")]
public class RoomTests : StandInTests
{
	readonly TcpListener roomServer;
	readonly int me;

	public RoomTests() : this(Listening())
	{
	}

	RoomTests(TcpListener roomServer) : base(settings => settings.RoomPort = ((IPEndPoint)roomServer.LocalEndpoint).Port, scenes: false)
	{
		this.roomServer = roomServer;
		LoadTables();
		CurrentRoom.Reset();
		Notices.Build(new GameObject("MainUI"));
		HUDMsgManager.Instance.hudMessage.font = new GameObject("MYH").AddComponent<UIFont>();
		me = LoggedIn("alice");
	}

	/// <summary>A listener on a free port, standing in for the room server.</summary>
	static TcpListener Listening()
	{
		var listener = new TcpListener(IPAddress.Loopback, StandInServer.FreePort());
		listener.Start();
		return listener;
	}

	public override void Dispose()
	{
		RoomServer.Instance.Close();
		ThreadSyncher.Pause = false;
		base.Dispose();
		roomServer.Stop();
		CurrentRoom.Reset();
		RankManager.rankplayers.Clear();
		Config.initGameData(null);
	}

	/// <summary>The room the game's role is in.</summary>
	static CurrentRoom Room { get { return CurrentRoom.instance; } }

	[Fact]
	public void ARoomIsCreatedJoinedAndStartedOnceTheOthersAreReady()
	{
		int joined = 0;
		Action onJoined = () => joined++;
		FightManager.onJoinSuccess += onJoined;
		try
		{
			FightManager.CreateRoom(2);
			TickUntil(() => joined == 1 && Room.roomInfo != null);
		}
		finally
		{
			FightManager.onJoinSuccess -= onJoined;
		}
		// the first selectable rule of the tables on its map, the largest player limit
		Assert.Equal(new[] { 901, 901, RoomInfo.MODE_TEAMMATCH, 8 }, new[] { Room.roomInfo.levelid, Room.mapid, Room.gamemode, Room.playerLimits });
		Assert.True(Room.isOwner(me));
		Assert.Equal(RoomInfo.SIDE_POLISE, Room.selfSide);

		Peer bob = Peer("bob");
		bob.Send(new CsRoomList(2));
		RoomStatus listed = bob.Expect<ScRoomList>().roomstatus.Single();
		Assert.Equal(new object[] { Room.id, 1, "alice" }, new object[] { listed.roomid, listed.memberscount, listed.owner.name });
		bob.Send(new CsJoinRoom(Room.id, ""));
		Assert.Equal(0, bob.Expect<ScJoinRoomRes>().retcode);
		Assert.Equal(me, bob.Expect<ScSyncRoomInfo>().owner);
		TickUntil(() => Room.isExist(bob.RoleId));
		Assert.Equal(RoomInfo.SIDE_TERRIST, Room.getUserInfo(bob.RoleId).playerInfo.side);

		// the owner's start waits for the others to be ready
		FightManager.Ready(1, Room.id);
		bob.Send(new CsSetReadyState(1, Room.id));
		TickUntil(() => Room.isReady(bob.RoleId));
		FightManager.Ready(1, Room.id);
		ScLoginRoom login = bob.Expect<ScLoginRoom>();
		Assert.Equal(new[] { Room.id, ((IPEndPoint)roomServer.LocalEndpoint).Port, 901 }, new[] { login.roomid, login.port, login.levelid });

		// the game takes its own token to the room server
		var accepting = roomServer.AcceptTcpClientAsync();
		TickUntil(() => accepting.IsCompleted);
		var game = new Peer(accepting.Result);
		peers.Add(game);
		var token = game.Expect<com.syvanex.gclient.CsLogin>();
		Assert.Equal(me, token.roleid);
		Assert.NotEqual(login.token, token.token);
	}

	[Fact]
	public void APasswordRoomRefusesAWrongOneAndItsOwnerLeavingHandsTheRoomOn()
	{
		Peer bob = Peer("bob");
		bob.Send(new CsCreateRoom(2));
		int room = bob.Expect<ScCreateRoomRes>().roomid;
		bob.Send(new CsRoomPassword(room, "1234"));
		Assert.NotEqual(0, bob.Expect<ScChangeRoomInfo>().roominfo.flags & RoomInfo.FLAG_PASSWORD);

		int joined = 0, failed = 0;
		Action onJoined = () => joined++, onFailed = () => failed++;
		FightManager.onJoinSuccess += onJoined;
		FightManager.onJoinFailed += onFailed;
		try
		{
			// the quick join's try of a room gone meanwhile fails without a word
			FightManager.JoinRoom(room + 1, false);
			TickUntil(() => failed == 1);
			Assert.False(Noticed(5040 + ScJoinRoomRes.ERROR_NOROOM));
			FightManager.JoinRoomPassword(room, "99");
			// a password typed wrong is told so; the room's password is asked only of a join without one
			TickUntil(() => failed == 2 && Noticed(5040 + ScJoinRoomRes.ERROR_PASSWORD));
			Assert.Equal(0, Room.id);
			FightManager.JoinRoomPassword(room, "1234");
			TickUntil(() => joined == 1 && Room.getUserSize() == 2);
		}
		finally
		{
			FightManager.onJoinSuccess -= onJoined;
			FightManager.onJoinFailed -= onFailed;
		}
		Assert.True(Room.isOwner(bob.RoleId));

		bob.Send(new CsQuit(room, 0));
		TickUntil(() => Room.isOwner(me));
		Assert.False(Room.isExist(bob.RoleId));
	}

	[Fact]
	public void AnInvitationCarriesThePasswordAndAKickedPlayerIsToldAndLeaves()
	{
		int joined = 0, kicked = 0;
		BattleInvitationItemData invitation = null;
		Action onJoined = () => joined++, onKicked = () => kicked++;
		Action<BattleInvitationItemData> onInvite = data => invitation = data;
		FightManager.onJoinSuccess += onJoined;
		FightManager.onKickout += onKicked;
		FightManager.onInvite += onInvite;
		try
		{
			Peer bob = Peer("bob");
			bob.Send(new CsCreateRoom(2));
			int room = bob.Expect<ScCreateRoomRes>().roomid;
			bob.Send(new CsRoomPassword(room, "42"));
			bob.Send(new CsInvite(me, room));
			TickUntil(() => invitation != null);
			Assert.Equal(new object[] { room, bob.RoleId, "42" }, new object[] { invitation.roomid, invitation.roleid, invitation.password });

			// a player not in the room may not invite: the invitation comes back refused
			Peer carl = Peer("carl");
			carl.Send(new CsInvite(me, room));
			Assert.Equal(me, carl.Expect<ScReject>().rejector);

			FightManager.JoinRoomPassword(invitation.roomid, invitation.password);
			TickUntil(() => joined == 1 && Room.getUserSize() == 2);
			bob.Send(new CsKickout(room, me));
			TickUntil(() => kicked == 1 && Noticed(5076));
			Assert.Equal(0, Room.id);
			bob.Expect<CsKickout>(k => k.kickoutid == me);
		}
		finally
		{
			FightManager.onJoinSuccess -= onJoined;
			FightManager.onKickout -= onKicked;
			FightManager.onInvite -= onInvite;
		}
	}

	[Fact]
	public void AKickVoteNeedsMoreThanHalfOfTheOthers()
	{
		Peer bob = Peer("bob"), carl = Peer("carl");
		FightManager.CreateRoom(2);
		TickUntil(() => Room.roomInfo != null);
		int room = Room.id;
		foreach (Peer peer in new[] { bob, carl })
		{
			peer.Send(new CsJoinRoom(room, ""));
			Assert.Equal(0, peer.Expect<ScJoinRoomRes>().retcode);
		}
		TickUntil(() => Room.getUserSize() == 3);

		// Bob's own accept is one of the two needed; Alice's no decides it
		bob.Send(new CsVoteKickout(room, carl.RoleId, BoardText.VoteTemplate));
		Assert.Equal(2, bob.Expect<ScVoteKickoutInfo>().neednum);
		VoteManager.Vote(CsVoteKickoutResponse.RES_REJECT);
		Assert.Equal(ScVoteKickoutFinal.RES_FAIL, carl.Expect<ScVoteKickoutFinal>().result);
		TickUntil(() => VoteManager.Rejects == 1);
		Assert.Equal(1, VoteManager.Accepts);
	}

	[Fact]
	public void AnInvitedPlayerJoinsTheTeamAndTwoQueuedTeamsOfAKindAreMatchedOnOppositeSides()
	{
		Peer bob = Peer("bob"), carl = Peer("carl"), dave = Peer("dave");
		RankManager.Create(eRankType.Qualifying);
		RankManager.RankInvite(bob.RoleId);
		Assert.Equal(me, bob.Expect<ScRankInvite>().inviterid);
		bob.Send(new CsRankInviteResp(CsRankInviteResp.ACCEPT, me));
		TickUntil(() => RankManager.contains(bob.RoleId));
		Assert.True(RankManager.isOwner());
		RankManager.Ready();
		Assert.Equal(CsRankReady.READY, bob.Expect<ScRankReady>().ready);

		// a team queued for another kind of match waits
		dave.Send(new CsRankReady(CsRankReady.READY, eRankType.Match));
		dave.Send(new CsRankInfo());
		Assert.Equal(3, dave.Expect<ScRankInfo>().readynum);
		carl.Send(new CsRankReady(CsRankReady.READY, eRankType.Qualifying));
		TickUntil(() => Room.getUserSize() == 3);
		Assert.Equal(new[] { RoomInfo.SIDE_POLISE, RoomInfo.SIDE_POLISE, RoomInfo.SIDE_TERRIST },
			new[] { me, bob.RoleId, carl.RoleId }.Select(id => Room.getUserInfo(id).playerInfo.side));
		Assert.Equal(Room.id, carl.Expect<ScLoginRoom>().roomid);
		dave.Send(new CsRankInfo());
		ScRankInfo queue = dave.Expect<ScRankInfo>();
		Assert.Equal(new[] { 1, 3 }, new[] { queue.readynum, queue.fightnum });
	}
}
