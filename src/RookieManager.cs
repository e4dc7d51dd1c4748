/// <summary>
/// The hints a new player gets on the main UI; GameData.SaveLocalData(DataType.RookieData) keeps
/// them on the device.
/// </summary>
public static class RookieManager
{
    /// <summary>
    /// The gacha button is marked new: the last draws gave fewer than two top prizes.
    /// </summary>
    public static bool GachaButtonNew;
}
