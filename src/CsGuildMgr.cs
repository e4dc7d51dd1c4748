/*
 * Loads clan icons and clan flags once into the lazily created singleton and resolves ids to
 * entries and to resource paths, falling back to a default entry and logging an error when an id
 * is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using UnityEngine;
using Random = UnityEngine.Random;

public class CsGuildMgr
{

    #region -- private vairables 
    
    private static CsGuildMgr mInstance;
    public readonly LinkedList<ClanIcon> mIcons;
    public  List<ClanFlag> mFalgs;

    #endregion

    #region -- construction

    private CsGuildMgr()
    {
        mIcons = new LinkedList<ClanIcon>();
        var mapMgr = Config.getCfgData <ClanIconMgr>();
        foreach (var mapData in mapMgr.ClanIcon)
        {
            // AddFirst reverses config order, so the first node is the last icon configured.
            mIcons.AddFirst(mapData);
        }
        mFalgs = Config.getCfgData<ClanFlagMgr>().ClanFlag;
       
    }

    #endregion

    #region -- Public Static Fields 

    public static CsGuildMgr instance
    {
        get { return mInstance ?? (mInstance = new CsGuildMgr()); }
    }

    #endregion
    public ClanIcon GetIcon(int id)
    {
        // Linear search in list order; with duplicate ids the one configured last wins.
        var data = mIcons.FirstOrDefault(icon => id == icon.id);
        if (data == null)
        {
            Debug.LogError("wrong icon id : " + id);
            // The fallback is the first node, the last configured icon.
            return mIcons.First.Value;
        }
        return data;
    }
    public ClanFlag GetFlag(int id)
    {
        var data = mFalgs.FirstOrDefault(flag => id == flag.id);
        if (data == null)
        {
            Debug.LogError("wrong flag id : " + id);
            // Flags keep config order, so the fallback is the first configured flag.
            return mFalgs[0];
        }
        return data;
    }

    #region  -- get -

    public LinkedList<ClanIcon> GetClanIcons()
    {
        return mIcons;
    }

    public string GetIconPath(int id)
    {
        // Icons and flags resolve under the same folder; icon "x" gives
        // "UI/Images/Icon/ClanIcon/x".
        return string.Format("{0}/{1}", "UI/Images/Icon/ClanIcon", GetIcon(id).icon);
    } 
    public string GetFlagPath(int id)
    {
        return string.Format("{0}/{1}", "UI/Images/Icon/ClanIcon", GetFlag(id).icon);
    } 

    #endregion
}
