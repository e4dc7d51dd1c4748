/// <summary>
/// Muzzle flash of a weapon prefab: its own (Type_Inherent) or one of the shared prototypes
/// MuzzleFlash_1 and MuzzleFlash_2.
/// </summary>
public enum MuzzleFlashType
{
	Type_Inherent,
	Type_1,
	Type_2
}
