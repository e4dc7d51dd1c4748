using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;

/// <summary>
/// The role's loadouts (equip tabs): which item sits in which slot of each, as the game server
/// syncs them, and the requests that change them; and the characters (actors) it owns and plays.
/// </summary>
public static class EquipManager
{
    /// <summary>
    /// Text shown when a repair fails.
    /// </summary>
    const int TextRepairFailed = 5071;

    /// <summary>
    /// The camp of the zombie characters.
    /// </summary>
    const int CampBio = 3;

    /// <summary>
    /// A loadout's rating: its score and its defense, fire power and mobility bars (0 to 1).
    /// </summary>
    public struct EquipScore
    {
        public int score;
        public float def;
        public float fire;
        public float move;
    }

    static readonly List<Equip> equips = new List<Equip>();

    /// <summary>
    /// Owned characters: id to the server time (unix seconds) a rented one runs out, 0 for good.
    /// </summary>
    static readonly Dictionary<int, int> actors = new Dictionary<int, int>();

    /// <summary>
    /// The characters played on the police side, the terrorist side and as the zombie.
    /// </summary>
    static int policeActor, terristActor, bioActor;

    /// <summary>
    /// The character whose ornaments the decoration panel shows.
    /// </summary>
    public static Role purchasingActor;

    /// <summary>
    /// The characters played changed: (police, terrorist, zombie).
    /// </summary>
    public static event Action<int, int, int> onChooseActor;

    /// <summary>
    /// An item was repaired to full durability: its id.
    /// </summary>
    public static event Action<int> onEquipItemRepaired;

    /// <summary>
    /// The loadout taken into battle.
    /// </summary>
    public static int defaultActiveIndex { get; private set; }

    /// <summary>
    /// A slot of a loadout got an item: (tab, slot, item id).
    /// </summary>
    public static event Action<int, int, int> onEquipChanged;

    /// <summary>
    /// A slot of a loadout was emptied: (tab, slot).
    /// </summary>
    public static event Action<int, int> onEquipRemoved;

    public static event Action<int> onEquipTabAdded;
    public static event Action<int> onEquipGroupRepaired;

    public static int EquipCount
    {
        get { return equips.Count; }
    }

    public static Equip GetEquip(int tab)
    {
        return equips[tab];
    }

    public static EquipScore getEquipScore(int tab)
    {
        EquipScore score = new EquipScore();
        CsEquipScoreMgr.instance.getEquipScore(equips[tab].equipmap.Values, ref score);
        return score;
    }

    /// <summary>
    /// The item sits in one of the loadouts.
    /// </summary>
    public static bool isEquiped(com.syvanex.data.Item item)
    {
        foreach (Equip equip in equips)
        {
            if (equip.equipmap.ContainsValue(item.id))
                return true;
        }
        return false;
    }

    /// <summary>
    /// The owned items that fit an equip slot.
    /// </summary>
    public static LinkedList<com.syvanex.data.Item> GetItemByPostion(int position)
    {
        LinkedList<com.syvanex.data.Item> items = new LinkedList<com.syvanex.data.Item>();
        foreach (com.syvanex.item.Item owned in DepotManager.packageItems.Values)
        {
            com.syvanex.data.Item item = GameData.instance.getItem(owned.id);
            if (item != null && item.equipPos == position)
                items.AddLast(item);
        }
        return items;
    }

    /// <summary>
    /// The role owns what a room's weapon limit (EquipCondition) asks for: a knife, a pistol,
    /// grenades, a sniper rifle or a shotgun (told by the item's subType, as ResearchType numbers
    /// the weapon classes).
    /// </summary>
    public static bool HasEquip(int equipLimit)
    {
        if (equipLimit == EquipCondition.Unlimited)
            return true;
        foreach (com.syvanex.item.Item owned in DepotManager.packageItems.Values)
        {
            Item item = GameData.instance.getItem(owned.id);
            if (item == null)
                continue;
            switch (equipLimit)
            {
                case EquipCondition.Dagger:
                    if (item.equipPos == Equip.POS_KNIFE) return true;
                    break;
                case EquipCondition.Grenade:
                    if (item.equipPos == Equip.POS_GRENADE || item.equipPos == Equip.POS_GRENADE_FLASH) return true;
                    break;
                case EquipCondition.Pistol:
                    if (item.equipPos == Equip.POS_MINOR_WEAPON) return true;
                    break;
                case EquipCondition.Snipe:
                    if (item.equipPos == Equip.POS_MAIN_WEAPON && item.subType == ResearchType.Sniper) return true;
                    break;
                case EquipCondition.Gunshot:
                    if (item.equipPos == Equip.POS_MAIN_WEAPON && item.subType == ResearchType.Shotgun) return true;
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Owned human characters, and every human character of the game.
    /// </summary>
    public static List<int> Actors
    {
        get
        {
            List<int> list = new List<int>();
            foreach (int id in actors.Keys)
            {
                Role role = CsRoleMgr.instance.GetRoleById(id);
                if (role != null && role.camp != CampBio)
                    list.Add(id);
            }
            return list;
        }
    }

    public static List<int> AllHumans
    {
        get
        {
            List<int> list = new List<int>();
            foreach (Role role in CsRoleMgr.instance.humans)
                list.Add(role.id);
            return list;
        }
    }

    /// <summary>
    /// The owned zombie characters.
    /// </summary>
    public static List<int> Zombies
    {
        get
        {
            List<int> list = new List<int>();
            foreach (int id in actors.Keys)
            {
                Role role = CsRoleMgr.instance.GetRoleById(id);
                if (role != null && role.camp == CampBio)
                    list.Add(id);
            }
            return list;
        }
    }

    /// <summary>
    /// The owned characters playable on a side (a RoomInfo side; SIDE_ALL for any human).
    /// </summary>
    public static BetterList<int> getAvailActor(int side)
    {
        BetterList<int> list = new BetterList<int>();
        foreach (int id in Actors)
        {
            Role role = CsRoleMgr.instance.GetRoleById(id);
            if (side == com.syvanex.room.RoomInfo.SIDE_ALL || role.camp == side)
                list.Add(id);
        }
        return list;
    }

    /// <summary>
    /// The character played on a side.
    /// </summary>
    public static int GetActorid(int side)
    {
        return side == com.syvanex.room.RoomInfo.SIDE_TERRIST ? terristActor : policeActor;
    }

    /// <summary>
    /// The character is in the role's list, even when its rent ran out.
    /// </summary>
    public static bool Contain(int actorid)
    {
        return actors.ContainsKey(actorid);
    }

    public static bool IsOwnedActor(int actorid)
    {
        int desttime;
        return actors.TryGetValue(actorid, out desttime) && (desttime == 0 || ActivityManager.GetLeftTime(desttime) > 0);
    }

    /// <summary>
    /// Seconds left of a rented character; 0 for one not rented.
    /// </summary>
    public static int GetRemineTime(int actorid)
    {
        int desttime;
        return actors.TryGetValue(actorid, out desttime) && desttime > 0 ? ActivityManager.GetLeftTime(desttime) : 0;
    }

    public static bool IsDefaultActor(int actorid)
    {
        return actorid == policeActor || actorid == terristActor || actorid == bioActor;
    }

    /// <summary>
    /// Plays the character from now on, on its side.
    /// </summary>
    public static void GoChooseActor(int actorid)
    {
        GsServer.Instance.Send(new CsSetDefaultActor(actorid));
    }

    public static void DoChooseActor(int policeid, int terristid, int bioid)
    {
        policeActor = policeid;
        terristActor = terristid;
        bioActor = bioid;
        if (onChooseActor != null) onChooseActor(policeid, terristid, bioid);
    }

    public static void RepairItem(int itemId)
    {
        GsServer.Instance.Send(new CsRepairItem(itemId));
    }

    public static void CreateNewEquipTab()
    {
        GsServer.Instance.Send(new CsCreateNewEquipTab());
    }

    public static void RepairGroup(int tab)
    {
        GsServer.Instance.Send(new CsRepairEquipGroup(tab));
    }

    public static void Response(ScEquipGroup sync)
    {
        equips.Clear();
        equips.AddRange(sync.equipgroup.equips);
        defaultActiveIndex = sync.equipgroup.activeindex;
    }

    public static void Response(ScSetActiveEquip active)
    {
        defaultActiveIndex = active.activeindex;
    }

    public static void Response(ScEquipChange change)
    {
        equips[change.tab].equipmap[change.position] = change.weaponid;
        if (onEquipChanged != null) onEquipChanged(change.tab, change.position, change.weaponid);
    }

    public static void Response(ScDeEquip remove)
    {
        equips[remove.tab].equipmap.Remove(remove.position);
        if (onEquipRemoved != null) onEquipRemoved(remove.tab, remove.position);
    }

    public static void Response(ScAddEquipTab add)
    {
        equips.Add(add.equips);
        if (onEquipTabAdded != null) onEquipTabAdded(equips.Count - 1);
    }

    /// <summary>
    /// The loadout's items are back to full durability.
    /// </summary>
    public static void Response(ScRepairEquipGroupRet ret)
    {
        if (ret.retcode != 0)
            return;
        foreach (int itemId in equips[ret.id].equipmap.Values)
        {
            com.syvanex.item.Item owned = DepotManager.GetDynamic(itemId);
            com.syvanex.data.Item item = GameData.instance.getItem(itemId);
            if (owned != null && item != null)
                owned.duration = item.durability;
        }
        if (onEquipGroupRepaired != null) onEquipGroupRepaired(ret.id);
    }

    public static void Response(ScRepairItemRet ret)
    {
        if (ret.retcode != 0)
        {
            Callboard.Show(TextRepairFailed);
            return;
        }
        com.syvanex.item.Item owned = DepotManager.GetDynamic(ret.id);
        Item item = GameData.instance.getItem(ret.id);
        if (owned != null && item != null)
            owned.duration = item.durability;
        if (onEquipItemRepaired != null) onEquipItemRepaired(ret.id);
    }

    /// <summary>
    /// A character was got or its rent renewed.
    /// </summary>
    public static void Response(ScActorChange change)
    {
        actors[change.id] = change.desttime;
    }

    public static void Response(ScActorExpire expire)
    {
        actors.Remove(expire.id);
    }

    public static void Response(ScBuyActorRet ret)
    {
        if (ret.retcode == 0)
            actors[ret.id] = ret.desttime;
    }
}
