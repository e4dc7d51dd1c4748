using com.syvanex.room;

/// <summary>
/// The game modes a room can be created with; the values are the room's mode ids (RoomInfo.MODE_*).
/// </summary>
public enum EnumMapType
{
    EMT_GROUP = RoomInfo.MODE_TEAMMATCH,
    EMT_EXPLODING = RoomInfo.MODE_DEMOLITION,
    EMT_ELIMINATION = RoomInfo.MODE_ANNIHILATION,
    EMT_GATHER = RoomInfo.MODE_KILLMATCH,
    EMT_BIOMACHANICAL = RoomInfo.MODE_BIOCHEMISTRY,
    EMT_DARK = RoomInfo.MODE_DARK,
    EMT_TERMINATOR = RoomInfo.MODE_TERMINATOR
}
