/// <summary>
/// Named physics layers. BaseRoles (8) is the characters' layer, which the ground, ceiling and
/// stand-up casts of Warrior leave out, so what sits on it never counts as floor.
/// </summary>
public enum PhysicsLayer
{
	BaseRoles = 8
}
