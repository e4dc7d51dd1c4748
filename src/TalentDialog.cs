using UnityEngine;
using UserTalent = com.syvanex.talent;
using BalanceTool = com.syvanex.talent.BalanceTool;
using Talent = com.syvanex.data.Talent;
using PropertyDelta = com.syvanex.talent.PropertyDelta;
/// <summary>
/// Dialog with no members of its own.
/// </summary>
public class TalentDialog : Dialog {

}
