namespace client
{
    /// <summary>
    /// First- or third-person variant, the second folder of a path built by PathParser.
    /// </summary>
    public enum SType
    {
        Fps,
        Tps
    }
}
