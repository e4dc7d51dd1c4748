/// <summary>
/// AWeapon.actType values that are set in code rather than read from a weapon table; the tables
/// give the others (8 preheats, ABiochemHand uses 9).
/// </summary>
public static class ActType
{
	public const int Mine = 7;
}
