// Plain stand-in of the game's servers: the HTTP site the client starts from (force-update reply, server list)
// and the game server it logs in to, with accounts and roles kept in memory from what clients send.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Runs on 127.0.0.1 until Stop: the program starts one, and tests start one in-process. Over HTTP,
    /// under any site path: /forceup/... the force-update reply, /serverlist the server list, and
    /// /update/files an empty resource list (nothing to update).
    /// </summary>
    public partial class StandInServer
    {
        public readonly Settings settings;
        public Action<string> Log = Console.WriteLine;
        internal readonly Catalog catalog = Catalog.FromAssets();
        public readonly Billing billing = new Billing();

        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly List<Session> sessions = new List<Session>();
        int lastRoleId = 10000;

        TcpListener tcp;
        HttpListener http;
        Timer keepAlive;

        public StandInServer(Settings settings)
        {
            this.settings = settings;
            lobby = new Lobby(catalog);
        }

        public int TcpPort { get; private set; }
        public int HttpPort { get; private set; }

        /// <summary>Site root to give the client as its resource site.</summary>
        public string Url => "http://127.0.0.1:" + HttpPort;

        public void Start()
        {
            CodecManager.Init();
            TcpPort = settings.TcpPort != 0 ? settings.TcpPort : FreePort();
            tcp = new TcpListener(IPAddress.Loopback, TcpPort);
            tcp.Start();
            HttpPort = settings.HttpPort != 0 ? settings.HttpPort : FreePort();
            http = new HttpListener();
            http.Prefixes.Add(Url + "/");
            http.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "stand-in tcp" }.Start();
            new Thread(HttpLoop) { IsBackground = true, Name = "stand-in http" }.Start();
            int period = (int)(settings.KeepAlive * 1000);
            keepAlive = new Timer(_ => SendKeepAlive(), null, period, period);
            StartActivities();
            StartRoomServer();
            Log("game-server stand-in: http " + Url + "/ (forceup, serverlist, update/files), tcp 127.0.0.1:" + TcpPort);
        }

        public void Stop()
        {
            keepAlive?.Dispose();
            StopActivities();
            StopRoomServer();
            tcp?.Stop();
            http?.Close();
            DropConnections();
        }

        /// <summary>Closes every client link, as a network failure would.</summary>
        public void DropConnections()
        {
            foreach (var s in Snapshot()) s.Close();
        }

        /// <summary>Every role in the game gets this much money and its purses synced, as after a purchase.</summary>
        public void SetMoney(int money)
        {
            foreach (var s in Snapshot())
                if (s.InGame) s.SetMoney(money);
        }

        /// <summary>Every role in the game gets this many gems and its purses synced.</summary>
        public void SetGems(int gems)
        {
            foreach (var s in Snapshot())
                if (s.InGame) s.SetGems(gems);
        }

        /// <summary>The items in every logged-in role's loadouts lose this much durability, as in a battle.</summary>
        public void Wear(int points)
        {
            foreach (var s in Snapshot())
                if (s.InGame) s.Wear(points);
        }

        /// <summary>A free port below 32768, since the client keeps ports as short.</summary>
        public static int FreePort()
        {
            var random = new Random();
            while (true)
            {
                int port = random.Next(20000, 32768);
                var probe = new TcpListener(IPAddress.Loopback, port);
                try { probe.Start(); }
                catch (SocketException) { continue; }
                probe.Stop();
                return port;
            }
        }

        public string ServerList =>
            (settings.ServerList ?? "{port}+127.0.0.1+" + settings.ServerName + "+local1+1+0").Replace("{port}", TcpPort.ToString());

        void HttpLoop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = http.GetContext(); }
                catch (Exception) { return; }
                string path = ctx.Request.Url.AbsolutePath;
                string body = path.EndsWith("/serverlist") ? ServerList
                    : path.Contains("/forceup/") ? settings.ForceUpdate
                    : path.EndsWith("/update/files") ? ""
                    : null;
                ctx.Response.StatusCode = body == null ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = tcp.AcceptTcpClient(); }
                catch (Exception) { return; }
                var session = new Session(this, client);
                lock (sessions) sessions.Add(session);
                new Thread(session.Run) { IsBackground = true, Name = "stand-in session" }.Start();
            }
        }

        internal void Remove(Session s)
        {
            lock (sessions) sessions.Remove(s);
        }

        List<Session> Snapshot()
        {
            lock (sessions) return new List<Session>(sessions);
        }

        void SendKeepAlive()
        {
            foreach (var s in Snapshot())
                if (s.InGame) s.Send(new com.syvanex.common.KeepAlive());
        }

        /// <summary>
        /// The account of this name: a new name makes a new account with the password given, a known
        /// one must match it. Null for a wrong password.
        /// </summary>
        internal Account Authenticate(string name, string password, out bool created)
        {
            lock (accounts)
            {
                created = false;
                Account account;
                if (!accounts.TryGetValue(name, out account))
                {
                    account = new Account { name = name, password = password };
                    accounts[name] = account;
                    created = true;
                }
                return account.password == password ? account : null;
            }
        }

        /// <summary>Whether one more session with a role fits, not counting the account's own.</summary>
        internal bool HasRoom(Account account)
        {
            if (settings.Capacity <= 0) return true;
            int inGame = 0;
            foreach (var s in Snapshot())
                if (s.InGame && s.account != account) inGame++;
            return inGame < settings.Capacity;
        }

        /// <summary>
        /// A second login of an account ends the session it had; false, ending none, for a rejoin while
        /// another session has the account in the game (it took this one's over).
        /// </summary>
        internal bool TakeOver(Account account, Session session, bool rejoin)
        {
            var others = Snapshot().Where(s => s != session && s.account == account).ToList();
            if (rejoin && others.Any(s => s.InGame)) return false;
            foreach (var s in others) s.Close();
            return true;
        }

        /// <summary>ScCreateRole's result for this request; 0 creates the role.</summary>
        internal int CreateRole(Account account, com.syvanex.login.CsCreateRole req)
        {
            lock (accounts)
            {
                if (account.role != null) return com.syvanex.login.ScCreateRole.ERR_EXIST;
                string name = req.name == null ? "" : req.name.Trim();
                if (name.Length == 0 || name.Length > 20) return com.syvanex.login.ScCreateRole.ERR_WRONGNAME;
                if (req.iconid < 1 || req.iconid > 8) return com.syvanex.login.ScCreateRole.ERR_ICON;
                if (req.policeactorid <= 0 || req.terristactorid <= 0) return com.syvanex.login.ScCreateRole.ERR_ACTOR;
                bool inviterFound = req.inviterid == 0;
                foreach (var a in accounts.Values)
                {
                    if (a.role == null) continue;
                    if (a.role.pro.name == name) return com.syvanex.login.ScCreateRole.ERR_DUPLICATENAME;
                    if (a.role.id == req.inviterid) inviterFound = true;
                }
                if (!inviterFound) return com.syvanex.login.ScCreateRole.ERR_NOT_DORSALIO;
                var pro = new com.syvanex.user.Property
                {
                    rank = 1,
                    createtime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds,
                    name = name,
                    iconid = req.iconid,
                };
                account.role = new Role { id = ++lastRoleId, pro = pro, money = settings.StartMoney };
                // a new role holds the game's initial weapon and the first pistol of the client's items in its
                // first loadout, the main gun and the pistol that the client's loadout screens take as there
                var pistol = catalog.Rows<com.syvanex.data.Item>(typeof(com.syvanex.data.ItemMgr)).FirstOrDefault(r => r.equipPos == com.syvanex.equip.Equip.POS_MINOR_WEAPON);
                foreach (com.syvanex.data.Item starter in new[] { catalog.Item(Consts.InitialWeapon), pistol })
                    if (starter != null)
                    {
                        account.role.Add(starter, 1);
                        account.role.loadouts[0].equipmap[starter.equipPos] = starter.id;
                    }
                return 0;
            }
        }
    }

    public class Account
    {
        public string name;
        public string password;
        public Role role;
    }

    public partial class Role
    {
        public int id;
        public com.syvanex.user.Property pro;
        public int money, gold, diamond;
    }
}
