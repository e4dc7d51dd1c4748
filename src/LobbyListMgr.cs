/*
 * Generic list component specialised for lobby room entries.
 */
using UnityEngine;

public class LobbyListMgr : ListComponent<RoomItemData>
{
}
