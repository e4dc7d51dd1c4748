/*
 * Groups RangeType values: reachable covers Reachable, Aiming and Ballistic, and aggressive covers
 * only Aiming and Ballistic, so every aggressive range is also reachable.
 */
using UnityEngine;

namespace intelligence{
public sealed class Ranger {

	public static bool InReachable(RangeType range){
		return range == RangeType.Reachable || range == RangeType.Aiming || RangeType.Ballistic == range;
	}

	public static bool InAgressire(RangeType range){
		return range == RangeType.Aiming || RangeType.Ballistic == range;
	}

	public static bool InPerception(RangeType range){
		return RangeType.Vision == range;
	}

	/// <summary>
	/// Any range except Unreachable and Cover counts as located.
	/// </summary>
	public static bool IsLocated(RangeType range){
		return !(RangeType.Unreachable == range || RangeType.Cover == range);
	}
}
}
