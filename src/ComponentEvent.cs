/// <summary>
/// Names of the show and hide messages, kept as mutable static strings.
/// </summary>
public static class ComponentEvent
{
	public static string OnHide = "onHide";

	public static string OnShow = "onShow";
}
