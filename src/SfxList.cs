/// <summary>
/// Interface sounds (Audio table ids) the upgrade screens play by name.
/// </summary>
public static class SfxList
{
    /// <summary>
    /// The pieces or points pouring into the weapon being upgraded.
    /// </summary>
    public const int 来自猎姬喷泉的铸造 = EffectAudio.Reform_Devour;
}
