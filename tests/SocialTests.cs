using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.friend;
using com.syvanex.login;
using GameServer;
using UnityEngine;
using Xunit;
using static Frames;

/// <summary>
/// Friends and chat between two roles on the stand-in started in-process: the program's own
/// GsServer and managers are in the game as Alice, and Bob is a second client speaking the
/// protocol on his own link.
/// </summary>
[Collection("Game")]
public class SocialTests : IDisposable
{
    readonly StandInServer server;
    readonly string dir = Path.Combine(Path.GetTempPath(), "social-tests-" + Guid.NewGuid().ToString("N"));
    readonly Peer bob;
    readonly int aliceId;

    public SocialTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        ThreadSyncher.Clear();
        server = new StandInServer(new GameServer.Settings { HttpPort = 0, TcpPort = 0 }) { Log = _ => { } };
        server.Start();
        // the login ends in the main UI; only its notice board is needed here
        Engine.RegisterScene("MainUI", () => Notices.Build(new GameObject("MainUI")));
        // kept by every scene, as the launch scene keeps them
        var syncher = new GameObject("ThreadSyncher");
        syncher.AddComponent<ThreadSyncher>();
        syncher.AddComponent<DefaultDelegate>();
        UnityEngine.Object.DontDestroyOnLoad(syncher);

        using (var alice = new Peer(server, "alice$cyyd", "Alice"))
            aliceId = alice.roleId;
        bob = new Peer(server, "bob$cyyd", "Bob");
        PlayerPrefs.SetString("UserName", "alice");
        PlayerPrefs.SetString("Password", "pw");
        GsServer.Instance.SetHost("127.0.0.1", (short)server.TcpPort);
        GsServer.Instance.Login();
        TickUntil(() => Application.loadedLevelName == "MainUI" && HUDMsgManager.Instance != null);
    }

    public void Dispose()
    {
        bob.Dispose();
        GsServer.Instance.Close();
        server.Stop();
        Engine.Reset();
        UserManager.userInfo = null;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// A client of its own on the stand-in: logs in with a new account, creates its role and keeps
    /// what the server sends it.
    /// </summary>
    sealed class Peer : IDisposable
    {
        readonly TcpClient client = new TcpClient();
        readonly NetworkStream stream;
        readonly BlockingCollection<xio.Protocol> received = new BlockingCollection<xio.Protocol>();
        public readonly int roleId;

        public Peer(StandInServer server, string account, string role)
        {
            client.Connect("127.0.0.1", server.TcpPort);
            stream = client.GetStream();
            new Thread(Read) { IsBackground = true }.Start();
            Send(new CsLogin("pw", account, 0));
            Expect<ScLoginRet>();
            Send(new CsCreateRole(role, 1, 1, 3, 0));
            roleId = Expect<ScLoginRet>().roleid;
        }

        void Read()
        {
            var reader = new FrameReader();
            var buf = new byte[4096];
            try
            {
                int n;
                while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    reader.Append(buf, n);
                    int type;
                    com.syvanex.io.OctetsStream body;
                    while (reader.Next(out type, out body))
                    {
                        xio.Protocol p = CodecManager.getCodec(type);
                        p.unmarshal(body);
                        received.Add(p);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        public void Send(xio.Protocol p)
        {
            byte[] frame = FrameReader.Frame(p);
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>The next T the server sent, skipping what came before it.</summary>
        public T Expect<T>() where T : xio.Protocol
        {
            xio.Protocol p;
            while (received.TryTake(out p, 10000))
                if (p is T t) return t;
            throw new TimeoutException("no " + typeof(T).Name);
        }

        public void Dispose()
        {
            client.Close();
        }
    }

    static bool Noticed(int text)
    {
        return HUDMsgManager.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == TextPool.Get(text));
    }

    [Fact]
    public void AFriendRequestIsForwardedAcceptedAndBothSeeEachOtherOnline()
    {
        FriendManager.Request("Bob");
        ScRequest request = bob.Expect<ScRequest>();
        Assert.Equal(aliceId, request.targetid);
        Assert.Equal("Alice", request.info.name);
        TickUntil(() => Noticed(5250));

        bob.Send(new CsRequestConfirmed(aliceId));
        TickUntil(() => FriendManager.isFriend(bob.roleId));
        FriendStatus friend = FriendManager.getFriends().Single();
        Assert.Equal("Bob", friend.property.name);
        Assert.True(friend.online);
        ScRequestConfirmed confirmed = bob.Expect<ScRequestConfirmed>();
        Assert.Equal(aliceId, confirmed.targetid);
        Assert.Equal(ScFriendStatus.ONLINE, confirmed.onlinestatus);

        bob.Dispose();
        TickUntil(() => !friend.online);
    }

    [Fact]
    public void ARequestToNoSuchRoleAskedTwiceOrToARoleBlacklistingTheAskerIsRefused()
    {
        FriendManager.Request("Nobody");
        TickUntil(() => Noticed(5250 + ScRequestRet.ERR_NOSUCH_USER));

        FriendManager.Request(bob.roleId);
        bob.Expect<ScRequest>();
        FriendManager.Request(bob.roleId);
        TickUntil(() => Noticed(5250 + ScRequestRet.ERR_ALREADY_ASKED));

        // blacklisting drops the request, and the blacklisted role may not ask again (the board
        // shows three notices at most)
        bob.Send(new AddBlackList(aliceId));
        Assert.Equal(aliceId, bob.Expect<AddedBlackList>().roleid);
        Callboard.Clear();
        FriendManager.Request(bob.roleId);
        TickUntil(() => Noticed(5250 + ScRequestRet.ERR_BLACKLIST));
    }
}
