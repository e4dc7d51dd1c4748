/*
 * Holds equipment-limit codes and looks up rule data for them from CsGameRuleMgr.instance.
 */
using com.syvanex.data;

public class EquipCondition {

    public const int Unlimited = 0;
    public const int Dagger = 1;
    public const int Pistol = 2;
    public const int Grenade = 3;
    public const int Snipe = 4;
    public const int Gunshot = 5;

    public static string GetModeName(int mode, int equiplimit) {
        // Any limit but Unlimited whose rule is found supplies the name; otherwise, or on 0, the
        // mode's own name is used.
        if (equiplimit != EquipCondition.Unlimited) {
            SpecialRule rule = CsGameRuleMgr.instance.GetSpecialRule(equiplimit);
            if (rule != null) {
                return rule.name;
            }
        }
        return CsGameRuleMgr.instance.getMode(mode).name;
    }

    public static int GetKillCount(int equiplimit) {
        SpecialRule rule = CsGameRuleMgr.instance.GetSpecialRule(equiplimit);
        // An unknown limit falls back to the Unlimited (0) rule's count.
        if (rule == null) {
            rule = CsGameRuleMgr.instance.GetSpecialRule(EquipCondition.Unlimited);
        }
        return rule.num;
    }
}
