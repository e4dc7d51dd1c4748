// Plain stand-in of the game's servers: a role's weapon research, its slot machine spin and its talents.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Unspent research points, won on the slot machine and spent on weapon research.</summary>
        public int studyPoint;

        /// <summary>Owned weapon (item id) to the researches done on that version.</summary>
        public readonly Dictionary<int, int> progress = new Dictionary<int, int>();

        /// <summary>Talent id to the level bought, for the talents and the research talents.</summary>
        public readonly Dictionary<int, int> talents = new Dictionary<int, int>();
        public readonly Dictionary<int, int> researchTalents = new Dictionary<int, int>();

        /// <summary>The slot machine's result not taken yet; null when none.</summary>
        public SlotSpin spin;
    }

    /// <summary>
    /// One spin of the slot machine: its stake, the three reels, the extra reel (0 before it spun)
    /// and the extra spins taken.
    /// </summary>
    public class SlotSpin
    {
        public int moneyType, multiple;
        public readonly List<int> reels = new List<int>();
        public int extra, appends;

        /// <summary>
        /// The most reels showing one symbol, the extra reel counted; 0 without a pair, as the
        /// client's Strengthener.GetSames counts them.
        /// </summary>
        public int Sames
        {
            get
            {
                var shown = new List<int>(reels);
                if (extra > 0) shown.Add(extra);
                int best = 0;
                foreach (int id in shown)
                    best = System.Math.Max(best, shown.FindAll(s => s == id).Count);
                return best > 1 ? best : 0;
            }
        }
    }
}
