/// <summary>
/// Tutorial steps the scene's small guides complete: the aim targets (AAimObject) finish the step
/// where the user turns to look at them.
/// </summary>
public static class MiniGuideComplete
{
    public const int Shooter = AGreenGuider.TaskRotate;
}
