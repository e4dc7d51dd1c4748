// Plain stand-in of the game's servers: the robot fight's levels and result, from the client's own tables.
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.user;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The highest robot level open to the role (1 for the first).</summary>
        public int robotLevel = 1;
    }

    public partial class Session
    {
        List<AILevel> RobotLevels => Catalog.Rows<AILevel>(typeof(AILevelMgr)).ToList();

        void SendRobotLevel()
        {
            Send(new ScRobotLevelStatus(account.role.robotLevel, 0, 0));
        }

        /// <summary>
        /// A robot fight ended: winning the role's open level gives its first-win rewards and opens
        /// the next level; any other result gives its score alone.
        /// </summary>
        void RobotLevelResult(CsRobotLevelResult result)
        {
            if (account == null || account.role == null) return;
            Role role = account.role;
            AILevel level = RobotLevels.FirstOrDefault(l => l.id == result.level);
            bool firstWin = level != null && result.passed == 1 && level.id == role.robotLevel;
            server.Log("robot level " + result.level + " of " + account.name + ": " + (result.passed == 1 ? "won" : "lost") + ", score " + result.score + (firstWin ? ", first win" : ""));
            if (!firstWin)
            {
                Send(new ScRobotLevelReward(result.score, 0, 0, result.level, 0, 0));
                return;
            }
            role.Earn(new Cost(level.rewardGem, level.rewardBloodGem, level.rewardGold));
            if (RobotLevels.Any(l => l.id == level.id + 1))
                role.robotLevel = level.id + 1;
            Send(new ScRobotLevelReward(result.score, level.rewardGold, level.rewardBloodGem, level.id, 0, level.rewardGem));
            SendPurses(role);
            SendRobotLevel();
        }
    }
}
