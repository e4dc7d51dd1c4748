/// <summary>
/// A board that shows the data it is given when asked to render.
/// </summary>
public interface IRender
{
    object data { get; set; }

    void render();
}
