/// <summary>
/// Helpers of the offline robot fight setup.
/// </summary>
public static class OfflineAssist
{
    /// <summary>
    /// A random robot prototype (RobotDesc id) for a side: of a random robot level, with a role of
    /// the side's camp; -1 when the tables hold none.
    /// </summary>
    public static int RandomPrototype(int side)
    {
        RobotConfigs configs = RobotConfigs.Instance;
        int level = configs.RandomLevel(RobotConsts.LevelMin, RobotConsts.LevelMax);
        com.syvanex.data.RobotDesc desc = configs.RandomPrototype(level, client.Converter.Side2Camp(side));
        return desc == null ? -1 : desc.id;
    }
}
