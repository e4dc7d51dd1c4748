/*
 * Specializes ListComponent for NativeMessage and adds no members.
 */
using UnityEngine;
using QiPlayer;
using HTMLEngine;

public class MessageListMgr : ListComponent<NativeMessage>
{
}
