using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.login;
using GameServer;
using Xunit;
using static Frames;

/// <summary>
/// A plain link speaking the game's protocol: another player's client, which logs in to the
/// stand-in and makes its role, then sends requests and takes the replies as the game server's
/// protocol decodes them; or a link accepted from the game, taking what the game sends.
/// </summary>
sealed class Peer : IDisposable
{
    readonly TcpClient tcp;
    readonly NetworkStream stream;
    readonly BlockingCollection<xio.Protocol> inbox = new BlockingCollection<xio.Protocol>();
    readonly bool ticks;

    public int RoleId { get; private set; }

    /// <summary>
    /// Logs in to the stand-in on that port as the account name + "$cyyd" (as the game names its
    /// accounts), making the role (named role, else name) when the account has none.
    /// </summary>
    public Peer(int port, string name, string role = null, bool ticks = true) : this(new TcpClient("127.0.0.1", port), ticks)
    {
        Send(new CsLogin("pw", name + "$cyyd", 0));
        if (Expect<ScLoginRet>().retcode == ScLoginRet.JOIN_NO_ROLE)
            Send(new CsCreateRole(role ?? name, 1, 1, 3, 0));
        RoleId = Expect<ScLoginRet>(r => r.retcode == 0).roleid;
    }

    /// <param name="ticks">Whether the game runs frames while a message is awaited; else its clock stands still.</param>
    public Peer(TcpClient tcp, bool ticks = true)
    {
        this.tcp = tcp;
        this.ticks = ticks;
        stream = tcp.GetStream();
        new Thread(() => FrameReader.ReadAll(stream, inbox.Add)) { IsBackground = true }.Start();
    }

    public void Send(xio.Protocol p)
    {
        byte[] frame = FrameReader.Frame(p);
        stream.Write(frame, 0, frame.Length);
    }

    /// <summary>
    /// The next T received (that matches), passing over everything else; a peer that ticks runs the
    /// game's frames meanwhile for 10 s at most, one that does not waits 10 s at most for each message.
    /// </summary>
    public T Expect<T>(Func<T, bool> match = null) where T : xio.Protocol
    {
        T found = null;
        xio.Protocol p;
        T Wanted(xio.Protocol q) => q is T t && (match == null || match(t)) ? t : null;
        if (!ticks)
        {
            while (found == null)
            {
                Assert.True(inbox.TryTake(out p, 10000), "nothing wanted came");
                found = Wanted(p);
            }
            return found;
        }
        TickUntil(() =>
        {
            while (found == null && inbox.TryTake(out p))
                found = Wanted(p);
            return found != null;
        }, 10000);
        return found;
    }

    public void Dispose()
    {
        tcp.Close();
    }
}
