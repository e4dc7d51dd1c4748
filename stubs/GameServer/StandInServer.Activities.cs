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

        /// <summary>
        /// Each roulette wheel's cash pool (the gems paid into it, won whole by its cash prize), and
        /// its last winners told to everyone.
        /// </summary>
        readonly Dictionary<int, int> lotteryPools = new Dictionary<int, int>();
        readonly Dictionary<int, List<LotteryHistoryInfo>> lotteryWinners = new Dictionary<int, List<LotteryHistoryInfo>>();
        const int LotteryWinners = 10;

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

        /// <summary>
        /// A spin of a wheel paid gems into its pool; a cash prize (a GemLottery row without an
        /// item) takes the pool, which starts again empty. Returns the gems won.
        /// </summary>
        internal int SpinPool(int wheel, int paid, bool cashPrize)
        {
            lock (lotteryPools)
            {
                int pool;
                lotteryPools.TryGetValue(wheel, out pool);
                pool += paid;
                lotteryPools[wheel] = cashPrize ? 0 : pool;
                return cashPrize ? pool : 0;
            }
        }

        /// <summary>A win worth telling: kept among the wheel's last winners and told to every role.</summary>
        internal void TellLotteryWin(int wheel, LotteryHistoryInfo win)
        {
            lock (lotteryPools)
            {
                List<LotteryHistoryInfo> winners;
                if (!lotteryWinners.TryGetValue(wheel, out winners)) lotteryWinners[wheel] = winners = new List<LotteryHistoryInfo>();
                winners.Insert(0, win);
                if (winners.Count > LotteryWinners) winners.RemoveAt(LotteryWinners);
            }
            Broadcast(new ScGemLotteryBrd(win));
        }

        /// <summary>A wheel's pool and last winners, the last cash prize won first among them.</summary>
        internal ScGemLotteryInfo LotteryInfo(int wheel)
        {
            lock (lotteryPools)
            {
                int pool;
                lotteryPools.TryGetValue(wheel, out pool);
                List<LotteryHistoryInfo> winners;
                lotteryWinners.TryGetValue(wheel, out winners);
                winners = winners == null ? new List<LotteryHistoryInfo>() : new List<LotteryHistoryInfo>(winners);
                return new ScGemLotteryInfo(wheel, pool, winners, winners.Find(w => w.value > 0) ?? new LotteryHistoryInfo());
            }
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
