/// <summary>
/// The kinds of data GameData.SaveLocalData keeps on the device.
/// </summary>
public enum DataType
{
    RookieData
}
