/*
 * Holds one unlock level and up to three talent ids for a talent list layer.
 */
using System.Collections.Generic;

public class TalentLayerData
{
	public readonly int[] talentids = new int[3];
	public int unlocklevel;

	public void Init(int level, List<int> list)
	{
		unlocklevel = level;

		// Missing entries become -1, and ids after the third are dropped.
		talentids[0] = list.Count > 0 ? list[0] : -1;
		talentids[1] = list.Count > 1 ? list[1] : -1;
		talentids[2] = list.Count > 2 ? list[2] : -1;
	}
}
