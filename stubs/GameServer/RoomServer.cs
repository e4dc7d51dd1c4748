// Plain stand-in of the game's servers: the room (fight) server a started room's members are sent to.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.gclient;
using com.syvanex.io;

namespace GameServer
{
    /// <summary>
    /// The room server on 127.0.0.1, its port the room-port setting (0 picks a free one): over TCP a
    /// member of a started room logs in with the token ScLoginRoom gave him and plays the room's
    /// Fight; over UDP on the same port the players report where they are (CsRoleStatusReport),
    /// which goes on to the others of the fight.
    /// </summary>
    public partial class StandInServer
    {
        /// <summary>The fights being played, by room id, read and changed under the lobby's sync.</summary>
        internal readonly Dictionary<int, Fight> fights = new Dictionary<int, Fight>();
        readonly List<RoomLink> roomLinks = new List<RoomLink>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        TcpListener roomTcp;
        UdpClient roomUdp;

        /// <summary>The port the room server listens on (TCP and UDP).</summary>
        public int RoomPort { get; private set; }

        /// <summary>The room server's clock: milliseconds since the stand-in started.</summary>
        internal long Now => clock.ElapsedMilliseconds;

        void StartRoomServer()
        {
            RoomPort = settings.RoomPort != 0 ? settings.RoomPort : FreePort();
            try
            {
                roomTcp = new TcpListener(IPAddress.Loopback, RoomPort);
                roomTcp.Start();
                roomUdp = new UdpClient(new IPEndPoint(IPAddress.Loopback, RoomPort));
            }
            catch (SocketException)
            {
                roomTcp?.Stop();
                roomTcp = null;
                Log("room server: port " + RoomPort + " is taken, no room server");
                return;
            }
            new Thread(RoomAcceptLoop) { IsBackground = true, Name = "stand-in room tcp" }.Start();
            new Thread(RoomUdpLoop) { IsBackground = true, Name = "stand-in room udp" }.Start();
            Log("room server: tcp and udp 127.0.0.1:" + RoomPort);
        }

        void StopRoomServer()
        {
            roomTcp?.Stop();
            roomUdp?.Close();
            lock (lobby.sync)
                foreach (Fight fight in fights.Values.ToList())
                    fight.Close();
            DropRoomLinks();
        }

        /// <summary>Closes every room-server link, as a network failure would.</summary>
        public void DropRoomLinks()
        {
            List<RoomLink> links;
            lock (roomLinks) links = new List<RoomLink>(roomLinks);
            foreach (RoomLink link in links) link.Close();
        }

        /// <summary>The room started: its fight opens, waiting for its members to log in. Callers hold the lobby's sync.</summary>
        internal void OpenFight(Room room)
        {
            Fight old;
            if (fights.TryGetValue(room.id, out old)) old.Close();
            fights[room.id] = new Fight(this, room);
        }

        internal void CloseFight(Fight fight)
        {
            Fight now;
            if (fights.TryGetValue(fight.room.id, out now) && now == fight) fights.Remove(fight.room.id);
        }

        /// <summary>The fight whose member holds this token, not logged in yet; null when none does.</summary>
        internal Fight FightOf(CsLogin login)
        {
            return fights.Values.FirstOrDefault(f => f.Holds(login.roleid, login.token));
        }

        void RoomAcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = roomTcp.AcceptTcpClient(); }
                catch (Exception) { return; }
                var link = new RoomLink(this, client);
                lock (roomLinks) roomLinks.Add(link);
                new Thread(link.Run) { IsBackground = true, Name = "stand-in room link" }.Start();
            }
        }

        internal void Remove(RoomLink link)
        {
            lock (roomLinks) roomLinks.Remove(link);
        }

        void RoomUdpLoop()
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] datagram;
                try { datagram = roomUdp.Receive(ref from); }
                catch (SocketException) { continue; }
                catch (ObjectDisposedException) { return; }
                catch (NullReferenceException) { return; } // Mono's UdpClient closed while Receive started
                var reader = new FrameReader();
                reader.Append(datagram, datagram.Length);
                int type;
                OctetsStream body;
                try
                {
                    if (!reader.Next(out type, out body) || type != CsRoleStatusReport.PROTOCOL_TYPE) continue;
                    var report = new CsRoleStatusReport();
                    report.unmarshal(body);
                    lock (lobby.sync)
                        fights.Values.FirstOrDefault(f => f.Has(report.roleid))?.Report(report, from);
                }
                catch (Exception)
                {
                    // a datagram that does not decode is dropped
                }
            }
        }

        /// <summary>Sends p as one datagram to a player's UDP end.</summary>
        internal void SendUdp(IPEndPoint to, xio.Protocol p)
        {
            byte[] frame = FrameReader.Frame(p);
            try
            {
                lock (roomUdp) roomUdp.Send(frame, frame.Length, to);
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
        }
    }

    /// <summary>
    /// A client's link to the room server: its first message is the login (gclient CsLogin) with the
    /// token of a started room's member, answered with gclient ScLoginRet; then its messages go to
    /// the fight. A link that closes takes its player out of the fight.
    /// </summary>
    public class RoomLink
    {
        readonly StandInServer server;
        readonly TcpClient client;
        readonly NetworkStream stream;
        Fight fight;
        internal int roleid;

        public RoomLink(StandInServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            FrameReader.ReadAll(stream, Handle);
            Close();
        }

        void Handle(xio.Protocol p)
        {
            lock (server.lobby.sync)
            {
                if (fight != null)
                {
                    fight.Handle(this, p);
                    return;
                }
                var login = p as CsLogin;
                if (login == null) return;
                roleid = login.roleid;
                fight = server.FightOf(login);
                if (fight == null || !fight.Login(this, login.roleid))
                {
                    fight = null;
                    server.Log("room login of role " + login.roleid + " (" + login.username + "): refused");
                    Send(new ScLoginRet(ScLoginRet.JOIN_NOUSER_ERROR));
                }
            }
        }

        public void Send(xio.Protocol p)
        {
            FrameReader.Write(stream, p);
        }

        public void Close()
        {
            client.Close();
            server.Remove(this);
            lock (server.lobby.sync)
            {
                fight?.Dropped(this);
                fight = null;
            }
        }
    }
}
