namespace intelligence{
/// <summary>
/// How a robot perceives a target, from nothing to on its firing line (Robot.RangeObject).
/// Impact is a target known only by its hit; Close is one within touching distance.
/// </summary>
public enum RangeType {
	None,
	Impact,
	Vision,
	Reachable,
	Aiming,
	Ballistic,
	Cover,
	Close,
	Unreachable
}
}
