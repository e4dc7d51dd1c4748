using com.syvanex.data;

/// <summary>
/// What the talents and the gift fragments give in battle.
/// </summary>
public static partial class TalentManager
{
    /// <summary>
    /// Battle bonuses of the talents, a bought level a percent: run speed, reload time, melee
    /// swing time; of the research talents: recoil (accuracy) and grenade damage.
    /// </summary>
    public static int SpeedAcc
    {
        get { return GetTalentPoints(TalentType.TalentSpeed); }
    }

    public static int ReloadAcc
    {
        get { return GetTalentPoints(TalentType.TalentReload); }
    }

    public static int MeleeAcc
    {
        get { return GetTalentPoints(TalentType.TalentMelee); }
    }

    public static int AccuratyAcc
    {
        get { return GetResearchIncome(ResearchType.Accuraty); }
    }

    public static int GrenaderAcc
    {
        get { return GetResearchIncome(ResearchType.Grenader); }
    }

    /// <summary>
    /// Bonuses of the gift fragments (chips) the role owns: health drained per kill, and spawn
    /// protection time in percent.
    /// </summary>
    public static int ChipLifeAcc
    {
        get
        {
            int sum = 0;
            foreach (int id in ActivityManager.mygifts)
            {
                Gift gift = GameData.instance.GetGift(id);
                if (gift != null)
                    sum += gift.lifeDrain;
            }
            return sum;
        }
    }

    public static int ChipTimeAcc
    {
        get
        {
            int sum = 0;
            foreach (int id in ActivityManager.mygifts)
            {
                Gift gift = GameData.instance.GetGift(id);
                if (gift != null)
                    sum += gift.addTime;
            }
            return sum;
        }
    }
}
