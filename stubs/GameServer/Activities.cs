// Plain stand-in of the game's servers: the activities it runs, read from its data file (activities.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using com.syvanex.user;

namespace GameServer
{
    /// <summary>
    /// What the server publishes besides the client's tables: the notices of the announcement
    /// dialog, the running notice, which requests advance which daily tasks and bring which
    /// liveness, the waits of the online reward, the red packets and the free gem draw, and the
    /// free honor draws a day with the wait after each.
    /// </summary>
    public class Activities
    {
        public readonly List<ScGetActivityNotice> notices = new List<ScGetActivityNotice>();
        public string rolling;
        public double rollingSeconds;

        /// <summary>Request class name to the daily tasks it advances, and to the Liveness types it brings.</summary>
        public readonly Dictionary<string, List<int>> tasks = new Dictionary<string, List<int>>();
        public readonly Dictionary<string, List<int>> liveness = new Dictionary<string, List<int>>();

        public int onlineSeconds = 60;
        public int redPacketSeconds = 60;
        public int freeGachaSeconds = 86400;
        public int freeHonorTimes, freeHonorSeconds;

        /// <summary>The data file read; an empty set of activities when there is none.</summary>
        public static Activities Load(string path)
        {
            var a = new Activities();
            if (path == null || !File.Exists(path)) return a;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split('\t');
                switch (f[0])
                {
                    case "notice":
                        a.notices.Add(new ScGetActivityNotice(Int(f[1]), f[4], f[5], f[6].Replace("\\n", "\n"), Int(f[3]), 1, 0, Int(f[2])));
                        break;
                    case "rolling":
                        a.rollingSeconds = double.Parse(f[1], CultureInfo.InvariantCulture);
                        a.rolling = f[2];
                        break;
                    case "task":
                        Add(a.tasks, f[2], Int(f[1]));
                        break;
                    case "liveness":
                        Add(a.liveness, f[2], Int(f[1]));
                        break;
                    case "online":
                        a.onlineSeconds = Int(f[1]);
                        break;
                    case "redpacket":
                        a.redPacketSeconds = Int(f[1]);
                        break;
                    case "freegacha":
                        a.freeGachaSeconds = Int(f[1]);
                        break;
                    case "freehonor":
                        a.freeHonorTimes = Int(f[1]);
                        a.freeHonorSeconds = Int(f[2]);
                        break;
                    default:
                        throw new FormatException(path + ": unknown line " + line);
                }
            }
            return a;
        }

        static int Int(string s) => int.Parse(s, CultureInfo.InvariantCulture);

        static void Add(Dictionary<string, List<int>> map, string request, int id)
        {
            List<int> ids;
            if (!map.TryGetValue(request, out ids)) map[request] = ids = new List<int>();
            ids.Add(id);
        }

        public static IEnumerable<int> Of(Dictionary<string, List<int>> map, string request)
        {
            List<int> ids;
            return map.TryGetValue(request, out ids) ? ids : new List<int>();
        }
    }
}
