/*
 * Reads penetration and material codes from a hit object's name, looks up hits in earlier hit
 * lists, computes a distance through an obstacle, and maps bone names to part codes. Names are
 * split on underscores, so "wall_3_2" gives penetration 3 from the second field and material 2
 * from the third.
 */
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.gclient;

public static class APenetrator
{
    public const string Wood = "Wood";
    public const string Water = "Water";
    public const string Ice = "Ice";
    public const string Metal = "Metal";
    public const string Soil = "Soil";
    public const string Grass = "Grass";
    public const string Glass = "Glass";
    public const string Concrete = "Concrete";

    public const int Solidity_Wall = 1;
    public const int Solidity_Body = 1;
    public const int Solidity_Top = 0;
    public const int Solidity_None = -1;

    /// <summary>
    /// Layer 9 returns Solidity_None before the name is read. The name is lower-cased, so
    /// "Target_x" also gives Solidity_Top. A name with fewer than three fields gives Solidity_Wall,
    /// and a second field that does not parse gives 0.
    /// </summary>
    public static int GetPenetration(RaycastHit hit)
    {
        var go = hit.collider.gameObject;
        if (go.layer == 9)
            return Solidity_None;
        var name = go.name.ToLower();
        if (name.IndexOf("target_") == 0)
            return Solidity_Top;
        var regex = name.Split('_');
        if (regex.Length < 3)
            return Solidity_Wall;
        int val;
        int.TryParse(regex[1], out val);
        return val;
    }

    /// <summary>
    /// Unlike GetPenetration, the name keeps its case here; fewer than three fields or a third
    /// field that does not parse both give 4.
    /// </summary>
    public static int GetMaterial(RaycastHit hit)
    {
        var go = hit.collider.gameObject;
        var name = go.name;
        var regex = name.Split('_');
        if (regex.Length < 3)
            return 4;
        int val;
        return int.TryParse(regex[2], out val) ? val : 4;
    }

    public static int FindHit(RaycastHit[] hits, RaycastHit hit)
    {
        for (var i=0; i<hits.Length; i++)
        {
            if (hits[i].collider == hit.collider)
                return i;
        }
        return -1;
    }

	public static int FindHit(List<TargetHit> hits,TargetHit hit)
	{
		for (var i=0;i<hits.Count;i++)
		{
			if (hits[i].targetid == hit.targetid)
				return i;
		}
		return -1;
	}

    /// <summary>
    /// A negative obstacle value returns 0. Otherwise thick 0.5, obstacle 1 and gun 3 give 0.5 *
    /// 100 / 2 = 25; equal gun and obstacle values divide a float by zero and give infinity.
    /// </summary>
    public static float Distance(float thick, int obspenetra, float gunpenetra)
    {
        if (obspenetra < 0)
            return 0;
        return thick * 100 / (gunpenetra - obspenetra);
    }

    /// <summary>
    /// Matching is exact on the whole name, so any bone not listed, such as "Bip01 Spine1", falls
    /// to 2, the same code as Spine2 and Neck.
    /// </summary>
    public static int Part(string name)
    {
        const string head = "Bip01 Head";
        const string spine1 = "Bip01 Spine";
        const string spine2 = "Bip01 Spine2";
        const string neck = "Bip01 Neck";

        const string uparm1 = "Bip01 L UpperArm";
        const string farm1 = "Bip01 L Forearm";
        const string uparm2 = "Bip01 R UpperArm";
        const string farm2 = "Bip01 R Forearm";

        const string leg1 = "Bip01 L Thigh";
        const string calf1 = "Bip01 L Calf";
        const string leg2 = "Bip01 R Thigh";
        const string calf2 = "Bip01 R Calf";

		switch (name)
		{
		    case head: return 1;
		    case spine1: return 3;
		    case spine2:
		    case neck: return 2;

		    case uparm1:
		    case farm1:
		    case uparm2:
		    case farm2: return 5;
		    
		    case leg1:
		    case calf1:
		    case leg2:
		    case calf2: return 4;

		    default: return 2;
		}
	}
}
