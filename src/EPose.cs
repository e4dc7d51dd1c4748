/// <summary>
/// Body pose of a warrior, raised through Warrior.PoseChangeEvent.
/// </summary>
public enum EPose
{
	Stand,
	Crouch,
	Jump
}
