/// <summary>
/// Event keys for the event manager raised by weapons and the level.
/// </summary>
public class Events
{
	/// <summary>
	/// The held gun's sight is a light sight (true) or not; data is a bool.
	/// </summary>
	public static readonly IndexedString Sight_Light = "Sight_Light";

	/// <summary>
	/// The telescope of a scoped gun opens (true) or closes; data is a bool.
	/// </summary>
	public static readonly IndexedString Sight_Telescope = "Sight_Telescope";

	/// <summary>
	/// A level finished loading; data is the level name.
	/// </summary>
	public static readonly IndexedString LoadLevelSuccess = "LoadLevelSuccess";
}
