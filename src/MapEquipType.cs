/// <summary>
/// A room's weapon limit (RoomInfo.equiplimitid): 0 allows every weapon, the others only one kind.
/// </summary>
public enum MapEquipType
{
    EQUIP_TYPE_DAGGER = 1,
    EQUIP_TYPE_PISTOL = 2,
    EQUIP_TYPE_GRENADE = 3,
    EQUIP_TYPE_SNIPER = 4,
    EQUIP_TYPE_GUNSHOT = 5
}
