using System.Collections.Generic;
using com.syvanex.user;

/// <summary>
/// The fights against bots: the level open to the role and the one chosen, and the result and
/// rewards of the last fight.
/// </summary>
public static class RobotLevelData
{
    /// <summary>
    /// The highest level open (1 for the first), and the level chosen to play.
    /// </summary>
    public static int OpenID = 1;
    public static int SelectedID = 1;

    public static bool IsMyWin;
    public static List<PlayerResult> Results = new List<PlayerResult>();

    /// <summary>
    /// The last fight's score and its rewards; RewardID is the level that gave them.
    /// </summary>
    public static int Score;
    public static int RewardID;
    public static int Gold;
    public static int Honor;
    public static int Gem;
    public static int Exp;

    /// <summary>
    /// A level chosen other than the open one, replayed.
    /// </summary>
    public static bool IsCustomID
    {
        get { return SelectedID != OpenID; }
    }

    public static void SelectLevel(int levelid)
    {
        SelectedID = levelid;
    }

    public static void RobotLevelReward(ScRobotLevelReward reward)
    {
        Score = reward.score;
        RewardID = reward.levelid;
        Gold = reward.gold;
        Honor = reward.bloodgem;
        Gem = reward.gem;
        Exp = reward.exp;
        VirtualServer.ResultTaken();
    }

    /// <summary>
    /// The fight guide was played through: the server gives its reward.
    /// </summary>
    public static void GuideReward()
    {
        UserManager.FinishGreenFight();
        GsServer.Instance.Send(new CsFreshmanResult(CsFreshmanResult.RES_FINISH));
    }
}
