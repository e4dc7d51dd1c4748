/*
 * A ListComponent over FriendStatus entries that adds no members of its own.
 */
using com.syvanex.data;

public class BlackListMgr : ListComponent<FriendStatus> {
}
