// Plain stand-in of the game's servers: what a role recharged and the cards it holds.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Cash recharged in all (whole units of the offers' prices) and the gems it bought.</summary>
        public int cashAll, cashGems;

        /// <summary>Whether the role ever recharged, and the offers whose first recharge was doubled.</summary>
        public bool recharged;
        public readonly HashSet<int> doublesUsed = new HashSet<int>();

        /// <summary>Card id to the time (unix seconds) it runs out, and to the day (since 1970) its daily prize was taken.</summary>
        public readonly Dictionary<int, int> cardEnds = new Dictionary<int, int>();
        public readonly Dictionary<int, int> cardPrizeDays = new Dictionary<int, int>();
    }
}
