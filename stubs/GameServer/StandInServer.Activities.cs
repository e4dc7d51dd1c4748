// Plain stand-in of the game's servers: the activities it runs for every role (running notice, red packets).
using System;
using System.Collections.Generic;
using System.Threading;
using com.syvanex.shop;

namespace GameServer
{
    public partial class StandInServer
    {
        Activities activities;
        Timer rolling;

        /// <summary>Red packet id to the tickets still in it and when it runs out.</summary>
        readonly Dictionary<int, (int tickets, DateTime end)> redPackets = new Dictionary<int, (int, DateTime)>();
        int lastRedPacket;

        /// <summary>The activities of the settings' data file.</summary>
        internal Activities Activities => activities ?? (activities = Activities.Load(settings.Activities));

        /// <summary>Sends the running notice to every role in the game as often as the data file says.</summary>
        void StartActivities()
        {
            if (Activities.rolling == null || Activities.rollingSeconds <= 0) return;
            int period = (int)(Activities.rollingSeconds * 1000);
            rolling = new Timer(_ => Broadcast(new com.syvanex.chat.RollingMessage(Activities.rolling)), null, period, period);
        }

        void StopActivities()
        {
            rolling?.Dispose();
        }

        /// <summary>Sends p to every role in the game.</summary>
        internal void Broadcast(xio.Protocol p)
        {
            foreach (var s in Snapshot())
                if (s.InGame) s.Send(p);
        }

        /// <summary>
        /// A red packet of this many exchange tickets for the roles in the game (the stand-in's
        /// "redpack N"): each is told, and the first to grab it before it runs out takes them.
        /// </summary>
        public int HandOutRedPacket(int tickets)
        {
            int id;
            lock (redPackets)
            {
                id = ++lastRedPacket;
                redPackets[id] = (tickets, DateTime.UtcNow.AddSeconds(Activities.redPacketSeconds));
            }
            Log("red packet " + id + " of " + tickets + " tickets");
            Broadcast(new ScHongbaoBrd(id, Activities.redPacketSeconds, tickets, ""));
            return id;
        }

        /// <summary>The tickets a grab of the red packet takes: all of them the first time, then none.</summary>
        internal int TakeRedPacket(int id)
        {
            lock (redPackets)
            {
                (int tickets, DateTime end) packet;
                if (!redPackets.TryGetValue(id, out packet) || packet.end < DateTime.UtcNow) return 0;
                redPackets[id] = (0, packet.end);
                return packet.tickets;
            }
        }
    }
}
