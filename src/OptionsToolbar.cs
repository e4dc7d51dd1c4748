/// <summary>
/// Toolbar that shows its defaultActive button as pressed once the base Awake has run.
/// </summary>
public class OptionsToolbar : IToolbar
{
    public UIImageButton defaultActive;

    public override void Awake()
    {
        base.Awake();
        defaultActive.isPressed = true;
    }
}
