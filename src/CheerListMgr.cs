/*
 * Specializes ListComponent for PraiseData entries with no added behaviour.
 */
using com.syvanex.fight;
public class CheerListMgr : ListComponent<PraiseData>
{
}
