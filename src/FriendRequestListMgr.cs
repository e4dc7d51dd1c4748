/*
 * Binds the generic list component to friend request entries.
 */
using UnityEngine;

public class FriendRequestListMgr : ListComponent<FriendStatus>{

}
