/// <summary>
/// Screen areas for touch regions, resolved to pixels by ScreenAligner.
/// </summary>
public enum RectType
{
    wholeScreen,
    leftHalf,
    rightHalf,
    leftBottom,
    leftTop
}
