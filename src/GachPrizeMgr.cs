/*
 * A GemGacha list component that GachaListDialog fills and then renders.
 */
using com.syvanex.data;

public class GachPrizeMgr : ListComponent<GemGacha>
{
}
