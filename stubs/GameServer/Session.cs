// Plain stand-in of the game's servers: one client's link to the game server, answering the login.
using System;
using System.Net.Sockets;
using System.Text;
using com.syvanex.io;
using com.syvanex.login;

namespace GameServer
{
    /// <summary>
    /// Opens with a key exchange, then answers CsLogin / CsAuanyLogin with ScLoginRet. An account
    /// without a role is told NO_ROLE and may send CsCreateRole; a role's login ends with ScUserInfo,
    /// ScAcountSync and ServerIDResponse. A rejoining client gets its state back on CsReconnectLogin.
    /// </summary>
    public partial class Session
    {
        readonly StandInServer server;
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly Octets nonce;
        internal Account account;

        public Session(StandInServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
            var bytes = new byte[16];
            new Random().NextBytes(bytes);
            nonce = new Octets(bytes);
        }

        /// <summary>Logged in with a role.</summary>
        public bool InGame { get; private set; }

        public void Run()
        {
            Send(new gnet.KeyExchange(nonce, 0));
            FrameReader.ReadAll(stream, Handle);
            Close();
        }

        public void Send(xio.Protocol p)
        {
            FrameReader.Write(stream, p);
        }

        public void Close()
        {
            LeaveRooms();
            if (InGame) lock (server.social) TellFriends(com.syvanex.friend.ScFriendStatus.OFFLINE);
            InGame = false;
            client.Close();
            server.Remove(this);
        }

        void Handle(xio.Protocol p)
        {
            if (HandleRooms(p)) return;
            if (HandleSocial(p) || HandleSociety(p) || HandleModes(p) || HandleOwn(p)) return;
            switch (p)
            {
                case CsLogin login:
                    Login(login.username, login.password, login.rejoin);
                    break;
                case CsAuanyLogin login:
                    if (!login.challenge.Equals(nonce))
                        Send(new ScLoginRet(ScLoginRet.JOIN_AUTH_ERROR, 0, new Octets()));
                    else
                        Login(Encoding.UTF8.GetString(login.username.getBytes()), Encoding.UTF8.GetString(login.password.getBytes()), login.rejoin);
                    break;
                case CsCreateRole create:
                    CreateRole(create);
                    break;
                case com.syvanex.user.CsRobotLevelResult result:
                    RobotLevelResult(result);
                    break;
                case CsReconnectLogin rejoin:
                    if (account != null && account.role != null && account.role.id == rejoin.roleid) SendState();
                    break;
                case com.syvanex.chart.CsGetChart chart:
                    GetChart(chart);
                    break;
            }
        }

        /// <summary>
        /// Handles the requests on the role's own state (activities, inventory, upgrades, recharges),
        /// holding the role; false for any other, or before the role is in the game.
        /// </summary>
        bool HandleOwn(xio.Protocol p)
        {
            Role role = account?.role;
            if (role == null || !InGame) return false;
            lock (role) return HandleActivities(role, p) || HandleInventory(role, p) || HandleUpgrade(role, p) || HandleRecharge(role, p);
        }

        void Login(string name, string password, int rejoin)
        {
            if (string.IsNullOrEmpty(name))
            {
                Send(new ScLoginRet(ScLoginRet.JOIN_NOUSER_ERROR, 0, new Octets()));
                return;
            }
            bool created;
            Account found = server.Authenticate(name, password, out created);
            if (found == null)
            {
                server.Log("login " + name + ": wrong password");
                Send(new ScLoginRet(ScLoginRet.JOIN_PASSWORD_ERROR, 0, new Octets()));
                return;
            }
            if (found.role != null && !server.HasRoom(found))
            {
                Send(new ScLoginRet(ScLoginRet.JOIN_FULL, 0, new Octets()));
                return;
            }
            if (!server.TakeOver(found, this, rejoin != 0))
            {
                server.Log("login " + name + ": rejoin refused, the account is in the game on another link");
                Send(new ScLoginRet(ScLoginRet.JOIN_FORCE, 0, new Octets()));
                return;
            }
            account = found;
            if (account.role == null)
            {
                server.Log("login " + name + (created ? ": new account" : "") + ": no role");
                Send(new ScLoginRet(ScLoginRet.JOIN_NO_ROLE, 0, new Octets()));
                return;
            }
            server.Log("login " + name + (rejoin != 0 ? ": rejoin" : "") + ": role " + account.role.id);
            EnterGame(rejoin == 0);
        }

        void CreateRole(CsCreateRole req)
        {
            if (account == null) return;
            int result = server.CreateRole(account, req);
            server.Log("create role '" + req.name + "' for " + account.name + ": " + result);
            Send(new ScCreateRole(result));
            if (result == 0) EnterGame(true);
        }

        /// <summary>The login reply with the role; a new login then gets the role's state and the server id.</summary>
        void EnterGame(bool fullSync)
        {
            InGame = true;
            Send(new ScLoginRet(0, account.role.id, new OctetsStream(16).marshal(account.name, "utf-8")));
            if (!fullSync) return;
            SendState();
            Send(new openau.ServerIDResponse(0, new Octets(Encoding.ASCII.GetBytes(server.settings.ServerId.ToString()))));
            SendActivities();
        }

        /// <summary>The role's money becomes this, and the client gets its purses synced.</summary>
        internal void SetMoney(int money)
        {
            Role role = account.role;
            role.money = money;
            SendPurses(role);
        }

        void SendState()
        {
            Role role = account.role;
            Send(new com.syvanex.user.ScUserInfo(role.id, role.pro));
            SendPurses(role);
            SendInventory();
            SendActors();
            SendSocialState();
            SendSocietyState();
            SendRobotLevel();
            SendFreshman();
            Send(role.stat);
            SendRecharge();
            SendUpgrade();
        }
    }
}
