/// <summary>
/// Movement state of a warrior, derived from its speed by Consts.Convert. Empty is the action
/// code 4 a user's gun reports on an empty trigger pull (Warrior.OnAction case 4).
/// </summary>
public enum EAction
{
	Idle = 0,
	Walk = 1,
	Run = 2,
	Empty = 4
}
