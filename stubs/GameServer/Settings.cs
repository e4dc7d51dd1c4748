// Plain stand-in of the game's servers: its settings, from the command line or the environment.
using System;
using System.Globalization;
using System.IO;

namespace GameServer
{
    /// <summary>
    /// Each setting is read from "--name value" on the command line, else from the environment
    /// variable GAMESERVER_NAME (upper case, '-' as '_'), else its default.
    /// </summary>
    public class Settings
    {
        /// <summary>HTTP port of the force-update reply and the server list; 0 picks a free one.</summary>
        public int HttpPort = 28080;
        /// <summary>TCP port of the game server (at most 32767: the client keeps ports as short); 0 picks a free one.</summary>
        public int TcpPort = 29000;
        /// <summary>The server's name in the default server list.</summary>
        public string ServerName = "Local";
        /// <summary>The number sent to clients as the last step of login.</summary>
        public int ServerId = 1;
        /// <summary>Server-list lines (port+addr+name+id+status+x[+info]); "{port}" stands for the TCP port. Null serves one line for this server.</summary>
        public string ServerList;
        /// <summary>Body of every /forceup/ reply: "-1;text" holds the client on text as all servers down ("-1" alone makes InitializeSystem throw); else fewer than three ';' fields lets it go on.</summary>
        public string ForceUpdate = "ok";
        /// <summary>Seconds between two keep-alives to a logged-in client.</summary>
        public double KeepAlive = 10;
        /// <summary>Sessions with a role the server takes before it answers "full"; 0 is no limit.</summary>
        public int Capacity;
        /// <summary>Purse of a newly created role.</summary>
        public int StartMoney = 1000;
        /// <summary>The data file of the server's activities (notices, running notice, task rules); see activities.txt.</summary>
        public string Activities = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "activities.txt");
        /// <summary>Rows of a page of a server-wide chart.</summary>
        public int ChartPageSize = 10;
        /// <summary>Port of the room server a started room's members are sent to (ScLoginRoom), on 127.0.0.1, TCP and UDP; 0 picks a free one.</summary>
        public int RoomPort = 29001;

        public static Settings Parse(string[] args)
        {
            var s = new Settings();
            s.HttpPort = Int(args, "http-port", s.HttpPort);
            s.TcpPort = Int(args, "tcp-port", s.TcpPort);
            s.ServerName = Get(args, "server-name") ?? s.ServerName;
            s.ServerId = Int(args, "server-id", s.ServerId);
            string listFile = Get(args, "server-list");
            if (listFile != null) s.ServerList = File.ReadAllText(listFile);
            s.ForceUpdate = Get(args, "force-update") ?? s.ForceUpdate;
            string keepAlive = Get(args, "keep-alive");
            if (keepAlive != null) s.KeepAlive = double.Parse(keepAlive, CultureInfo.InvariantCulture);
            s.Capacity = Int(args, "capacity", s.Capacity);
            s.StartMoney = Int(args, "start-money", s.StartMoney);
            s.Activities = Get(args, "activities") ?? s.Activities;
            s.ChartPageSize = Int(args, "chart-page-size", s.ChartPageSize);
            s.RoomPort = Int(args, "room-port", s.RoomPort);
            return s;
        }

        static string Get(string[] args, string name)
        {
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--" + name) return args[i + 1];
            return Environment.GetEnvironmentVariable("GAMESERVER_" + name.ToUpperInvariant().Replace('-', '_'));
        }

        static int Int(string[] args, string name, int fallback)
        {
            string v = Get(args, name);
            return v == null ? fallback : int.Parse(v, CultureInfo.InvariantCulture);
        }
    }
}
