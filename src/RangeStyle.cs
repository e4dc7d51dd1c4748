/// <summary>
/// How a shooting-range session ended; None while it runs. Single sessions send no result.
/// </summary>
public enum RangeStyle
{
	None,
	NoTime,
	Single
}
