using System.Collections.Generic;

/// <summary>
/// The part of the depot the player is looking at: an equip group, optionally narrowed to one
/// equip slot, and the owned items that fit it.
/// </summary>
public static class CurrentDepot
{
    public static int group;

    /// <summary>
    /// The equip slot the items must fit; 0 lists the whole group.
    /// </summary>
    public static int position;

    public static readonly List<com.syvanex.item.Item> filteredItems = new List<com.syvanex.item.Item>();

    /// <summary>
    /// Sets the group and slot and lists the owned items of that group that fit the slot.
    /// </summary>
    public static void InitializeWeaponGroup(int equipGroup, int equipPosition)
    {
        group = equipGroup;
        position = equipPosition;
        filteredItems.Clear();
        foreach (com.syvanex.item.Item item in DepotManager.packageItems.Values)
        {
            com.syvanex.data.Item meta = GameData.instance.getItem(item.id);
            if (meta == null || GameData.instance.getEquipGroup(meta.subType).group != equipGroup)
                continue;
            if (equipPosition == 0 || meta.equipPos == equipPosition)
                filteredItems.Add(item);
        }
    }

    /// <summary>
    /// Switches the depot view to another group; slot 0 lists all of it.
    /// </summary>
    public static void ChangeWeaponGroup(int equipGroup, int equipPosition)
    {
        InitializeWeaponGroup(equipGroup, equipPosition);
    }
}
