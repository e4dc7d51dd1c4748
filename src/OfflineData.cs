using System.Collections.Generic;

/// <summary>
/// The setup of an offline robot fight: the user's side, loadout and actor, the robot level
/// played and the robots by role id. The user's role id offline is HeroID, robots count up from
/// the one after it.
/// </summary>
public static class OfflineData
{
    public const int HeroID = 10000;

    public static readonly Dictionary<int, RobotData> robots = new Dictionary<int, RobotData>();

    public static int UserSide = 1;

    /// <summary>
    /// The loadout (equip tab) and actor the user fights with.
    /// </summary>
    public static int UserEquipId;
    public static int UserModelId = -1;

    /// <summary>
    /// The robot level (AILevel id) played; reported with the result.
    /// </summary>
    public static int LevelID;

    private static int nextRoleid = HeroID + 1;

    /// <summary>
    /// Empties the roster for a new fight.
    /// </summary>
    public static void Reset()
    {
        robots.Clear();
        nextRoleid = HeroID + 1;
    }

    /// <summary>
    /// Role ids of the fighters of side 1, the user first when he is on it.
    /// </summary>
    public static List<int> GetPolices()
    {
        return GetSide(1);
    }

    public static List<int> GetTerrists()
    {
        return GetSide(2);
    }

    private static List<int> GetSide(int side)
    {
        List<int> list = new List<int>();
        if (UserSide == side)
            list.Add(HeroID);
        foreach (RobotData robot in robots.Values)
        {
            if (robot.side == side)
                list.Add(robot.roleid);
        }
        return list;
    }

    public static RobotData GetRobot(int roleid)
    {
        RobotData robot;
        return robots.TryGetValue(roleid, out robot) ? robot : null;
    }

    /// <summary>
    /// A robot of the prototype (RobotDesc id) joins a side under a new role id.
    /// </summary>
    public static RobotData AddRobot(int prototype, int side)
    {
        RobotData robot = new RobotData(nextRoleid++, prototype, side);
        robots.Add(robot.roleid, robot);
        return robot;
    }

    public static void RemoveRobot(int roleid)
    {
        robots.Remove(roleid);
    }

    /// <summary>
    /// A fight of the robot level: its robots of each side, drawn at random.
    /// </summary>
    public static void Enlist(com.syvanex.data.AILevel level)
    {
        Reset();
        LevelID = level.id;
        for (int i = 0; i < level.alliance; i++)
            AddRobot(OfflineAssist.RandomPrototype(1), 1);
        for (int i = 0; i < level.rebel; i++)
            AddRobot(OfflineAssist.RandomPrototype(2), 2);
    }
}
