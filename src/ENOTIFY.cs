/// <summary>
/// Notices of the store purchase flow, as ids of the text table.
/// </summary>
public enum ENOTIFY
{
	CANCELED = 2040,
}
