using System;
using System.Collections.Generic;
using com.syvanex.equip;
using com.syvanex.item;
using com.syvanex.shop;

/// <summary>
/// The role's package (depot): the items it owns as the game server syncs them, the ornaments
/// (subjoins) each character wears, buying from the shop and equipping what was got.
/// </summary>
public static class DepotManager
{
    /// <summary>
    /// Text shown for an item a roulette gave, with its name and time.
    /// </summary>
    const int TextGotItem = 5100;

    /// <summary>
    /// Character id to its ornaments: equip slot to item id.
    /// </summary>
    static readonly Dictionary<int, Dictionary<int, int>> subjoins = new Dictionary<int, Dictionary<int, int>>();

    /// <summary>
    /// Owned items by item id.
    /// </summary>
    public static readonly Dictionary<int, Item> packageItems = new Dictionary<int, Item>();

    /// <summary>
    /// Items were added or changed: the items and how (ScPackageSync.SYNC_*).
    /// </summary>
    public static event Action<LinkedList<Item>, int> onPackageChanged;

    /// <summary>
    /// New items came into the package.
    /// </summary>
    public static event Action<LinkedList<Item>> onPackageAdded;

    /// <summary>
    /// A purchase went through: the shop row id.
    /// </summary>
    public static event Action<int> onBuySuccess;

    /// <summary>
    /// The number of guns owned, and of those upgraded past their first version.
    /// </summary>
    public static int GunCount
    {
        get { return CountGuns(false); }
    }

    public static int GunEnhanceCount
    {
        get { return CountGuns(true); }
    }

    static int CountGuns(bool enhancedOnly)
    {
        int count = 0;
        foreach (Item item in packageItems.Values)
        {
            if (GameData.instance.GetGun(item.id) == null)
                continue;
            if (!enhancedOnly || GameData.instance.getItem(item.id).version > 0)
                count++;
        }
        return count;
    }

    public static bool Contains(int itemId)
    {
        return packageItems.ContainsKey(itemId);
    }

    /// <summary>
    /// The owned copy of an item, or null.
    /// </summary>
    public static Item GetDynamic(int itemId)
    {
        Item item;
        packageItems.TryGetValue(itemId, out item);
        return item;
    }

    /// <summary>
    /// The highest version owned of a weapon model; -1 when none is owned.
    /// </summary>
    public static int GetCurrentVersion(int modelType)
    {
        int version = -1;
        foreach (Item item in packageItems.Values)
        {
            com.syvanex.data.Item meta = GameData.instance.getItem(item.id);
            if (meta != null && meta.modelType == modelType && meta.version > version)
                version = meta.version;
        }
        return version;
    }

    /// <summary>
    /// The durability left as a share of the full durability, from 0 to 1.
    /// </summary>
    public static float GetDisplayedDurationValue(int duration, int durability)
    {
        return durability > 0 ? Math.Min(1f, Math.Max(0f, (float)duration / durability)) : 0f;
    }

    /// <summary>
    /// The owned item and version of a weapon model at its highest owned version; null when none is
    /// owned.
    /// </summary>
    public static ItemIdVersion GetVersion(int modelType)
    {
        ItemIdVersion current = null;
        foreach (Item item in packageItems.Values)
        {
            com.syvanex.data.Item meta = GameData.instance.getItem(item.id);
            if (meta != null && meta.modelType == modelType && (current == null || meta.version > current.version))
                current = new ItemIdVersion { id = item.id, version = meta.version };
        }
        return current;
    }

    /// <summary>
    /// Seconds left of an owned timed item; 0 for one not owned.
    /// </summary>
    public static int GetNewTime(int itemId)
    {
        Item item = GetDynamic(itemId);
        return item != null ? ActivityManager.GetLeftTime(item.desttime) : 0;
    }

    /// <summary>
    /// Tells the player the item he got and how long it lasts.
    /// </summary>
    public static void PromopItemTime(int itemId)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(itemId);
        if (item != null)
            Callboard.Show(TextGotItem, GameData.ItemName(item, GetNewTime(itemId)));
    }

    /// <summary>
    /// A character's ornaments by slot; null when it wears none.
    /// </summary>
    public static Dictionary<int, int> GetSubjoin(int actorid)
    {
        Dictionary<int, int> slots;
        subjoins.TryGetValue(actorid, out slots);
        return slots;
    }

    /// <summary>
    /// The ornament a character wears in a slot; -1 for none.
    /// </summary>
    public static int GetSubjoin(int actorid, int pos)
    {
        Dictionary<int, int> slots = GetSubjoin(actorid);
        int itemId;
        return slots != null && slots.TryGetValue(pos, out itemId) ? itemId : -1;
    }

    /// <summary>
    /// Puts an item in a slot of a loadout; a tab below 0 means the loadout taken into battle.
    /// </summary>
    public static void SetActiveEquip(int tab, int position, int itemId)
    {
        GsServer.Instance.Send(new CsEquip(tab < 0 ? EquipManager.defaultActiveIndex : tab, position, itemId));
    }

    /// <summary>
    /// Puts an ornament on a character.
    /// </summary>
    public static void Attach(int actorid, int position, int itemId)
    {
        GsServer.Instance.Send(new CsAttachSubjoin(position, actorid, itemId));
    }

    public static string GetLeftTimeStr(int seconds)
    {
        return ActivityManager.FormatRemaineTime(seconds);
    }

    public static void SendBuy(int shopId, int count = 1)
    {
        GsServer.Instance.Send(new CsBuy(shopId, count));
    }

    public static void Response(ScPackageSync sync)
    {
        if (sync.synctype == ScPackageSync.SYNC_ALL)
            packageItems.Clear();
        foreach (Item item in sync.itemlist)
            packageItems[item.id] = item;
        if (onPackageChanged != null) onPackageChanged(sync.itemlist, sync.synctype);
        if (sync.synctype != ScPackageSync.SYNC_ADD)
            return;
        if (onPackageAdded != null) onPackageAdded(sync.itemlist);
        GetItemDialog dialog = DialogMgr.Get("GetItemDialog") as GetItemDialog;
        if (dialog == null)
            return;
        foreach (Item item in sync.itemlist)
            dialog.SetData(item.id);
        DialogMgr.queueDialog(dialog);
    }

    public static void Response(ScSubjoinList list)
    {
        subjoins.Clear();
        foreach (KeyValuePair<int, SubjoinMap> pair in list.actorsubjoinmap)
            subjoins[pair.Key] = new Dictionary<int, int>(pair.Value.subjoins);
    }

    public static void Response(ScAttachSubjoin attach)
    {
        Dictionary<int, int> slots = GetSubjoin(attach.actor);
        if (slots == null)
            subjoins[attach.actor] = slots = new Dictionary<int, int>();
        slots[attach.pos] = attach.subjoinid;
    }

    public static void Response(ScPackageRemove remove)
    {
        foreach (int id in remove.itemlist)
            packageItems.Remove(id);
    }

    /// <summary>
    /// The purses follow in the server's account sync.
    /// </summary>
    public static void Response(ScBuyRet ret)
    {
        if (ret.retcode == ScBuyRet.SUCCESS)
        {
            if (onBuySuccess != null) onBuySuccess(ret.id);
        }
        else if (ret.retcode == ScBuyRet.ERR_LEVEL)
        {
            Callboard.Show(123);
        }
    }
}
