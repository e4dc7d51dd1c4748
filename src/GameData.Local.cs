using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// The gacha pools' star levels, and the player's own data kept on the device.
/// </summary>
public partial class GameData
{
    List<UIGachaType> gachaTypes;

    /// <summary>
    /// The star levels each gacha pool counts as its best prizes.
    /// </summary>
    public List<UIGachaType> uiGachaType
    {
        get
        {
            if (gachaTypes == null)
                gachaTypes = new List<UIGachaType>(Config.getCfgData<UIGachaTypeMgr>().UIGachaType);
            return gachaTypes;
        }
    }

    /// <summary>
    /// Keeps a kind of the role's local data on the device.
    /// </summary>
    public void SaveLocalData(DataType type)
    {
        switch (type)
        {
            case DataType.RookieData:
                PlayerPrefs.SetInt("GachaButtonNew" + UserManager.GetUserId(), RookieManager.GachaButtonNew ? 1 : 0);
                break;
        }
        PlayerPrefs.Save();
    }
}
