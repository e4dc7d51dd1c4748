/// <summary>
/// The side a guide glint (GlintLabel) points to from its target.
/// </summary>
public enum GlintDirection
{
    Up,
    Down,
    Left,
    Right
}
