/// <summary>
/// Intelligence's AI states, one handler each.
/// </summary>
public enum State
{
	Idle,
	Seek,
	Attack,
	Dead,
	Revive
}
