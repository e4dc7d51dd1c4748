namespace intelligence{
/// <summary>
/// The robot behaviours; StateMachine adds one BaseState component per type.
/// </summary>
public enum StateType {
	Idle,
	Attack,
	Patrol,
	Pursue,
	Seek,
	Orient,
	Escape,
	Locate,
	Faint
}
}
