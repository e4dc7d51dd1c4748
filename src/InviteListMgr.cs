/*
 * List component specialised for battle invitation data; it is the list type used by the
 * invitation dialog.
 */
using UnityEngine;
using com.syvanex.data;
using com.syvanex.item;

public class InviteListMgr : ListComponent<BattleInvitationItemData> { }
