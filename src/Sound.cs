/// <summary>
/// AWeapon.shootType values of weapons that are not guns, after the gun kinds of
/// AWeapon.ShootType.
/// </summary>
public static class Sound
{
	public const int Melee = 4;
	public const int Xbow = 5;
}
