/// <summary>
/// Pairs an ASight with a force flag that defaults to false when omitted.
/// </summary>
public struct SightOper
{
	public ASight sight;
	public bool force;
	
	public SightOper(ASight sight, bool force=false)
	{
		this.sight = sight;
		this.force = force;
	}
}
