/*
 * Holds one selectable person for the gift and invite list. It provides a status text and a sort
 * order, and entries are identified by role id. The static Type and ItemId hold the item to give
 * and are set through Set before a gift is sent.
 */
using System;
using UnityEngine;

public class GiftPersonData : IComparable<GiftPersonData>
{
    public int roleid;
    public com.syvanex.user.Property prop;
    public bool online;
    public int fightType;

    public GiftPersonData()
    {
        fightType = -1;
    }

    public static int Type;
    public static int ItemId = -1;

    public static void Set(int type, int itemid)
    {
        Type = type;
        ItemId = itemid;
    }

    public string State
    {
        get
        {
            bool concept = false;
            // Offline uses text 108 and online uses 107. A fightType from Solo_1 through Match_5
            // overrides either one with concept text 88.
            int textid = !online ? 108 : 107;
            if (fightType >= (int)CsFight.Solo_1 && fightType <= (int)CsFight.Match_5)
            {
                concept = true;
                textid = 88; // "匹配房间"
            }
            return concept ? TextPool.GetConcept(textid) : TextPool.Get(textid);
        }
    }

    /// <summary>
    /// Online entries sort before offline ones, then by ascending rank: an online rank 5 comes
    /// before an offline rank 1.
    /// </summary>
    public int CompareTo(GiftPersonData other)
    {
        if (online != other.online)
        {
            return !online ? 1 : -1;
        }
        return prop.rank - other.prop.rank;
    }

    /// <summary>
    /// Two entries with the same roleid are equal whatever their other fields hold, and GetHashCode
    /// agrees.
    /// </summary>
    public override bool Equals(object obj)
    {
        var t = obj as GiftPersonData;
        return t != null && t.roleid == roleid;
    }

    public override int GetHashCode()
    {
        return roleid.GetHashCode();
    }
}
