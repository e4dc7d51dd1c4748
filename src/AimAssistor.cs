using UnityEngine;

/// <summary>
/// Ballistics of a gun read from its table row: how far its bullets reach, how much they go
/// through, and which body part a hit is on.
/// </summary>
public static class AimAssistor
{
    /// <summary>
    /// Reach of the gun's bullets; the ammo loaded does not change it. 0 for an unknown gun.
    /// </summary>
    public static float getMaxRange(int gunid, int ammoid)
    {
        com.syvanex.data.Gun gun = GameData.instance.GetGun(gunid);
        return gun == null ? 0f : gun.maximumRange;
    }

    /// <summary>
    /// Penetration of the gun's bullets, against the solidity of what they pass through
    /// (APenetrator); the ammo loaded does not change it. 0 for an unknown gun.
    /// </summary>
    public static int getPenetration(int gunid, int ammoid)
    {
        com.syvanex.data.Gun gun = GameData.instance.GetGun(gunid);
        return gun == null ? 0 : gun.penetration;
    }

    /// <summary>
    /// Hit part code of the bone hit (APenetrator.Part).
    /// </summary>
    public static int getAimedPart(RaycastHit hit)
    {
        return APenetrator.Part(hit.collider.gameObject.name);
    }
}
