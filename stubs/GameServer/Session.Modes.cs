// Plain stand-in of the game's servers: the shooting range's results, from the client's own tables,
// and the beginner's guide and fight as each role went through them.
using System;
using System.Linq;
using com.syvanex.data;
using com.syvanex.user;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The role's best shooting-range score.</summary>
        public int rangeRecord;

        /// <summary>
        /// The step the role reached in the lobby's beginner guide: one whose guide has no steps
        /// (the client's GreenHandWizzard here) starts past it, at its end (14).
        /// </summary>
        public int freshmanProgress = 14;

        /// <summary>The beginner's fight played through (CsFreshmanResult.RES_FINISH).</summary>
        public bool freshmanFinished;
    }

    public partial class Session
    {
        bool HandleModes(xio.Protocol p)
        {
            switch (p)
            {
                case CsRangeResult range:
                    RangeResult(range);
                    return true;
                case CsFreshmanProgress progress when account != null && account.role != null:
                    account.role.freshmanProgress = progress.progress;
                    return true;
                case CsFreshmanResult result when account != null && account.role != null:
                    server.Log("beginner's fight of " + account.name + ": " + (result.result == CsFreshmanResult.RES_FINISH ? "finished" : result.result == CsFreshmanResult.RES_START ? "started" : "skipped"));
                    account.role.freshmanFinished |= result.result == CsFreshmanResult.RES_FINISH;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The guide's step at login; once the beginner's fight was played through, the end of
        /// everything (int.MaxValue), which takes the fight's entry off the battle window.
        /// </summary>
        void SendFreshman()
        {
            Role role = account.role;
            Send(new ScFreshmanProgress(role.freshmanFinished ? int.MaxValue : role.freshmanProgress));
        }

        /// <summary>
        /// A range run ended: each score goal of the client's TargetReward table that the score
        /// passes above the role's record gives its experience, gold and honor, once. The answer
        /// holds the record before the run, the first and last goal reached (0 for none), the next
        /// goal (0 when all are reached) and what they gave.
        /// </summary>
        void RangeResult(CsRangeResult result)
        {
            if (account == null || account.role == null) return;
            Role role = account.role;
            var goals = Catalog.Rows<TargetReward>(typeof(TargetRewardMgr)).OrderBy(g => g.id).ToList();
            var reached = goals.Where(g => g.score > role.rangeRecord && g.score <= result.score).ToList();
            TargetReward next = goals.FirstOrDefault(g => g.score > Math.Max(role.rangeRecord, result.score));
            int exp = reached.Sum(g => g.rewardEXP), gold = reached.Sum(g => g.rewardGold), honor = reached.Sum(g => g.rewardBloodGem);
            server.Log("range score " + result.score + " of " + account.name + ", record " + role.rangeRecord + ", goals reached " + reached.Count);
            Send(new ScRangeResult(role.rangeRecord, next != null ? next.id : 0, reached.Count > 0 ? reached[0].id : 0, reached.Count > 0 ? reached[reached.Count - 1].id : 0, exp, gold, honor));
            role.rangeRecord = Math.Max(role.rangeRecord, result.score);
            if (reached.Count == 0) return;
            role.Earn(new Cost(0, honor, gold));
            GiveExp(role, exp);
            SendPurses(role);
        }
    }
}
