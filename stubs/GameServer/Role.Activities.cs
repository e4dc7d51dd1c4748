// Plain stand-in of the game's servers: a role's daily tasks, rewards, draws and tickets.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The day the daily state below belongs to; a new day starts it afresh.</summary>
        public DateTime day;

        /// <summary>Daily task id to its progress today; -1 once its reward was taken.</summary>
        public readonly Dictionary<int, int> tasks = new Dictionary<int, int>();

        /// <summary>Liveness points today and the liveness chests opened.</summary>
        public int liveness, liveLevel;

        /// <summary>Login rewards taken (the days counted), and whether today's was.</summary>
        public int loginDays;
        public bool loginTaken;

        /// <summary>The next online reward (1 for the first row) and when it is ready.</summary>
        public int onlineReward = 1;
        public DateTime onlineReady;

        /// <summary>When the next free gem draw is ready.</summary>
        public DateTime freeGacha;

        /// <summary>Free honor draws left today, and when the next one is ready.</summary>
        public int freeHonors;
        public DateTime freeHonor;

        /// <summary>Exchange tickets held.</summary>
        public int tickets;

        /// <summary>The gift packs bought (their giftLevel).</summary>
        public readonly List<int> gifts = new List<int>();

        /// <summary>What the role drew: gacha ids, and roulette (GemLottery) ids, in order.</summary>
        public readonly List<int> gachas = new List<int>();
        public readonly List<int> lotteries = new List<int>();

        /// <summary>Starts the daily state afresh when the day changed since it was last kept.</summary>
        public void NewDay(Activities activities)
        {
            if (day == DateTime.Today) return;
            day = DateTime.Today;
            tasks.Clear();
            liveness = liveLevel = 0;
            loginTaken = false;
            freeHonors = activities.freeHonorTimes;
            onlineReward = 1;
            onlineReady = DateTime.UtcNow.AddSeconds(activities.onlineSeconds);
        }
    }
}
